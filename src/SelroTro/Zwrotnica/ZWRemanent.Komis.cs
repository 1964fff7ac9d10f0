/*
 * Reads and closes the consignment stocktake, meaning the open (not closed) rows of
 * remanent_komis. SqlPozycjiKomisu is one shared query that feeds the item list, the summary and
 * the export, so all three see the same rows and the same difference. Its difference treats an
 * uncounted item as counted 0. The private closing routine works per warehouse of the current
 * branch. In one transaction it turns shortages into MinR items and closes the rows, and only
 * after the commit does it close each MinR through ZamknijDokumenty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Npgsql;
using SelroTro.Ogolne;
using SelroTro.Ogolne.Models.Inventory;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Consignment stocktake: the remanent_komis items not yet closed, counted on the terminals.
    /// </summary>
    public partial class ZWRemanent
    {
        // Items of the warehouse's open consignment stocktake with the article, user and RZ quantity.
        private const string SqlPozycjiKomisu = "select r.*, a.prefiks, a.indeks, a.nazwa, coalesce(u.login, '') as login, " +
            "coalesce(r.stan_stwierdzony, 0) - r.stan_calkowity as roznica, coalesce(m.stan_rezerwacji, 0) as stan_rezerwacji, " +
            "coalesce(m.lokalizacja_strefa, '') as regal from remanent_komis r join artykuly a on a.art_id = r.art_id " +
            "left join uzytkownicy u on u.uzyt_id = r.uzyt_id " +
            "left join magazyn_artykul m on m.art_id = r.art_id and m.nr_magazynu = r.nr_magazynu " +
            "where r.nr_magazynu = @p0 and not r.zamkniety";

        public List<CommissionInventoryItem> GetCommissionInventoryItems(int warehouseId)
        {
            List<CommissionInventoryItem> lista = new List<CommissionInventoryItem>();
            // Ordered by location first, unlike the export, which orders by prefix and index.
            foreach (DataRow dr in Polaczenie.Tabela(SqlPozycjiKomisu + " order by r.lokalizacja, a.prefiks, a.indeks, r.rk_id", warehouseId).Rows)
            {
                lista.Add(new CommissionInventoryItem
                {
                    LocalisationName = dr["lokalizacja"].ToString(),
                    Prefix = dr["prefiks"].ToString(),
                    Index = dr["indeks"].ToString(),
                    ArticleName = dr["nazwa"].ToString(),
                    TotalInventory = Ilosc(dr["stan_calkowity"]),
                    ConfirmedInventory = Ilosc(dr["stan_stwierdzony"]),
                    UserName = dr["login"].ToString(),
                    Date = dr["data"] == DBNull.Value ? (DateTime?)null : (DateTime)dr["data"]
                });
            }
            return lista;
        }

        /// <summary>
        /// Returns the quantity and value of the consignment stocktake's shortages (negative) and
        /// surpluses as "shortage qty|shortage value|surplus qty|surplus value", summed as the
        /// CLArtRemKomis export sums them.
        /// </summary>
        public string PodsumowanieRemKomis(int nr_magazynu)
        {
            // Wrapping SqlPozycjiKomisu keeps its coalesced difference, so an uncounted item
            // counts fully as a shortage. Each row is rounded before summing. For example, book 5,
            // uncounted, price 2.499 gives -5 and round(-12.495, 2) = -12.50. With no rows,
            // coalesce makes every sum 0.
            DataRow dr = Polaczenie.Tabela("select coalesce(sum(least(roznica, 0)), 0) as il_nie, " +
                "coalesce(sum(round(least(roznica, 0) * cena_zakupu, 2)), 0) as wart_nie, " +
                "coalesce(sum(greatest(roznica, 0)), 0) as il_nad, " +
                "coalesce(sum(round(greatest(roznica, 0) * cena_zakupu, 2)), 0) as wart_nad from (" + SqlPozycjiKomisu + ") k", nr_magazynu).Rows[0];
            return Liczba(dr["il_nie"]) + "|" + Kwota(dr["wart_nie"]) + "|" + Liczba(dr["il_nad"]) + "|" + Kwota(dr["wart_nad"]);
        }

        /// <summary>
        /// Returns the consignment stocktake's items as 17 fields separated by '|', in the order the
        /// CLArtRemKomis constructor reads (no remarks, date added, snapshot id or lock).
        /// </summary>
        public string[] ZaladujArtykulyDoEksportuRemanentKomis(int nr_magazynu, bool tylko_roznice)
        {
            // The differences filter uses the same coalesce, so uncounted items with nonzero book
            // stock are included.
            DataTable dt = Polaczenie.Tabela(SqlPozycjiKomisu + (tylko_roznice ? " and coalesce(r.stan_stwierdzony, 0) <> r.stan_calkowity" : "") +
                " order by a.prefiks, a.indeks, r.lokalizacja, r.rk_id", nr_magazynu);
            string[] wynik = new string[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                // Positions: 0 art_id, 1 location, 2 prefix, 3 index, 4 name, 5 book stock, 6 RZ,
                // 7 counted, 9 login, 10 date, 12 rk_id, 13 "0", 14 price, 16 shelf. The empty
                // strings at 8, 11 and 15 only hold their positions.
                wynik[i] = string.Join("|", new string[] {
                    dr["art_id"].ToString(), dr["lokalizacja"].ToString(), dr["prefiks"].ToString(), dr["indeks"].ToString(),
                    dr["nazwa"].ToString(), Liczba(dr["stan_calkowity"]), Liczba(dr["stan_rezerwacji"]), Liczba(dr["stan_stwierdzony"]),
                    "", dr["login"].ToString(), Data(dr["data"]), "", dr["rk_id"].ToString(), "0",
                    Liczba(dr["cena_zakupu"]), "", dr["regal"].ToString() });
            }
            return wynik;
        }

        public InventoryLocalisationStatus[] GetWarehouseCommissionLocalisationsStatuses(int warehouseId)
        {
            // Only locations flagged komis in this warehouse are listed, ordered by name.
            DataTable dt = Polaczenie.Tabela("select l.lok_id, l.nazwa, l.status, g.nazwa as magazyn from lokalizacje l " +
                "join magazyny g on g.nr_magazynu = l.nr_magazynu where l.nr_magazynu = @p0 and l.komis order by l.nazwa", warehouseId);
            InventoryLocalisationStatus[] wynik = new InventoryLocalisationStatus[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                wynik[i] = new InventoryLocalisationStatus
                {
                    WarehouseName = dr["magazyn"].ToString(),
                    LocalisationName = dr["nazwa"].ToString(),
                    LocalisationId = (int)dr["lok_id"],
                    Status = dr["status"] == DBNull.Value ? null : dr["status"].ToString()
                };
            }
            return wynik;
        }

        /// <summary>
        /// Returns the consignment locations in the current branch's warehouses still being counted
        /// (status N), as "warehouse: location".
        /// </summary>
        public string[] ZwrocListeNiezaokoczonychLokKomisowych()
        {
            // The branch comes from CLOgolne.AktualnieWybranaFilia, not from a parameter.
            DataTable dt = Polaczenie.Tabela("select g.nazwa || ': ' || l.nazwa as lok from lokalizacje l join magazyny g on g.nr_magazynu = l.nr_magazynu " +
                "where g.filia_id = @p0 and l.komis and l.status = 'N' order by l.nr_magazynu, l.nazwa", CLOgolne.AktualnieWybranaFilia);
            string[] wynik = new string[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
                wynik[i] = dt.Rows[i]["lok"].ToString();
            return wynik;
        }

        /// <summary>
        /// Closes the consignment stocktake of the branch's warehouses. Shortages of counted items go
        /// into a consignment MinR (dok_id, or with 0 a new one per warehouse), the stocktake items
        /// are closed and each MinR is closed like any other. Returns the MinRs closed, -1 on error.
        /// </summary>
        private int ZamknijMinusRemKomis(int dok_id, int uzyt_id)
        {
            List<int> dokumenty = new List<int>();
            try
            {
                using (NpgsqlConnection con = Polaczenie.Otworz())
                using (NpgsqlTransaction tr = con.BeginTransaction())
                {
                    // Gives one row per warehouse with open items in the branch. A nonzero dok_id
                    // narrows this to that document's warehouse. A NULL counted quantity makes the
                    // comparison NULL, which bool_or ignores, so uncounted items do not raise
                    // niedobor here.
                    foreach (DataRow dr in Polaczenie.Tabela(con, "select r.nr_magazynu, coalesce(bool_or(r.stan_stwierdzony < r.stan_calkowity), false) as niedobor from remanent_komis r " +
                        "join magazyny g on g.nr_magazynu = r.nr_magazynu where not r.zamkniety and g.filia_id = @p0 " +
                        "and (@p1 = 0 or r.nr_magazynu = (select nr_magazynu from dokumenty where dok_id = @p1)) group by r.nr_magazynu order by 1",
                        CLOgolne.AktualnieWybranaFilia, dok_id).Rows)
                    {
                        int nr_magazynu = (int)dr["nr_magazynu"];
                        if ((bool)dr["niedobor"])
                        {
                            // A given dok_id is reused. Because of the filter above, only its own
                            // warehouse can reach this line.
                            int id = dok_id != 0 ? dok_id : NowyDokument(con, "Y", nr_magazynu, uzyt_id, CLOgolne.WalutaDomyslna, CLOgolne.AktualnieWybranaFilia);
                            Polaczenie.Polecenie(con, "update dokumenty set komis = true, uwagi = 'Remanent komisu' where dok_id = @p0", id).ExecuteNonQuery();
                            // The item quantity is book minus counted, always positive here. For
                            // example, book 5 and counted 3 gives 2 at the snapshot's purchase
                            // price.
                            Polaczenie.Polecenie(con, "insert into pozycje (dok_id, art_id, ilosc, cena_netto, stawka_vat) " +
                                "select @p0, r.art_id, r.stan_calkowity - r.stan_stwierdzony, r.cena_zakupu, a.stawka_vat from remanent_komis r " +
                                "join artykuly a on a.art_id = r.art_id where r.nr_magazynu = @p1 and not r.zamkniety " +
                                "and r.stan_stwierdzony < r.stan_calkowity order by r.rk_id", id, nr_magazynu).ExecuteNonQuery();
                            // Recalculated only after all items are inserted, so the totals
                            // include them.
                            PrzeliczDokument(con, id);
                            dokumenty.Add(id);
                        }
                        // Every open row of the warehouse is closed, including those with no
                        // shortage.
                        Polaczenie.Polecenie(con, "update remanent_komis set zamkniety = true where nr_magazynu = @p0 and not zamkniety", nr_magazynu).ExecuteNonQuery();
                    }
                    // The commit comes before the documents are closed. A later failure in
                    // ZamknijDokumenty returns -1 but leaves the closed rows and the MinRs in
                    // place.
                    tr.Commit();
                }
            }
            catch (NpgsqlException)
            {
                // The transaction is disposed without a commit, so nothing is saved and no
                // document gets closed.
                return -1;
            }
            // Stops at the first document that fails to close; the documents after it stay open.
            foreach (int id in dokumenty)
                if (ZamknijDokumenty("Y", id, "", uzyt_id) == -1)
                    return -1;
            // Returns 0 when no warehouse had a shortage.
            return dokumenty.Count;
        }

        // A quantity without trailing zeros (5.000 -> 5); NULL gives 0.
        private static decimal Ilosc(object o)
        {
            return decimal.Parse(Liczba(o), CultureInfo.InvariantCulture);
        }

        private static string Kwota(object o)
        {
            // The cast needs a decimal, not DBNull; the summary's coalesced sums always supply
            // one.
            return ((decimal)o).ToString("0.00", CultureInfo.InvariantCulture);
        }
    }
}
