using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Npgsql;
using SelroTro.Ogolne.Models.Inventory;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Partial stocktake: locations counted on the terminals. The terminals write the location's
    /// snapshot (remanent_czesciowy) and the scans (remanent_czesciowy_skan). Location status:
    /// null not counted, C waiting for scans, A in progress, F finished, O closed into documents.
    /// </summary>
    public partial class ZWRemanent
    {
        /// <summary>
        /// The purchase price of article r.art_id from the last PZ of warehouse @p0 (0 with no deliveries).
        /// </summary>
        private const string CenaOstatniejPZ = "cena_ostatniej_pz(r.art_id, @p0)";

        public List<InventoryPartial> GetAllPositionFromSnapShot(int warehouseId, int branchId, string filter)
        {
            return PozycjeMigawkiCz("l.nr_magazynu = @p0 and g.filia_id = @p1 " + filter, warehouseId, branchId);
        }

        private List<InventoryPartial> PozycjeMigawkiCz(string warunek, params object[] wartosci)
        {
            DataTable dt = Polaczenie.Tabela("select rc.art_id, rc.lok_id, l.nazwa as lokalizacja, a.prefiks, a.indeks, a.nazwa, trim_scale(rc.stan) as stan, " +
                "coalesce(u.login, '') as login, coalesce(rc.blokada_uzyt_id, 0) as blokada from remanent_czesciowy rc " +
                "join lokalizacje l on l.lok_id = rc.lok_id join magazyny g on g.nr_magazynu = l.nr_magazynu join artykuly a on a.art_id = rc.art_id " +
                "left join uzytkownicy u on u.uzyt_id = rc.uzyt_id where not l.komis and " + warunek + " order by l.nazwa, a.prefiks, a.indeks", wartosci);
            return dt.Rows.Cast<DataRow>().Select(dr => new InventoryPartial
            {
                ArticleId = (int)dr["art_id"],
                LocalisationId = (int)dr["lok_id"],
                LocalisationName = dr["lokalizacja"].ToString(),
                PrefRem = dr["prefiks"].ToString(),
                IndexRem = dr["indeks"].ToString(),
                NameRem = dr["nazwa"].ToString(),
                LocalisationQuantity = (decimal)dr["stan"],
                UserName = dr["login"].ToString(),
                EditUser = (int)dr["blokada"]
            }).ToList();
        }

        /// <summary>
        /// Returns the terminal scans in every non-consignment location of the snapshot rows'
        /// warehouse, also in locations without snapshot rows and of articles the location's
        /// snapshot lacks. Name and LocalisationName both hold the location's name.
        /// </summary>
        public List<InventoryPartialScan> GetPositions(List<InventoryPartial> snapShotItems)
        {
            int[] lokalizacje = snapShotItems.Select(s => s.LocalisationId).Distinct().ToArray();
            DataTable dt = Polaczenie.Tabela("select s.art_id, s.lok_id, l.nazwa as lokalizacja, a.prefiks, a.indeks, a.nazwa, trim_scale(s.ilosc) as ilosc, " +
                "coalesce(s.uzyt_id, 0) as uzyt_id, coalesce(u.login, '') as login, s.data from remanent_czesciowy_skan s join lokalizacje l on l.lok_id = s.lok_id " +
                "join artykuly a on a.art_id = s.art_id left join uzytkownicy u on u.uzyt_id = s.uzyt_id where not l.komis " +
                "and l.nr_magazynu in (select x.nr_magazynu from lokalizacje x where x.lok_id = any(@p0)) order by s.data, s.rcs_id", lokalizacje);
            return dt.Rows.Cast<DataRow>().Select(dr => new InventoryPartialScan
            {
                ArticleId = (int)dr["art_id"],
                LocalisationId = (int)dr["lok_id"],
                LocalisationName = dr["lokalizacja"].ToString(),
                Name = dr["lokalizacja"].ToString(),
                Prefiks = dr["prefiks"].ToString(),
                Index = dr["indeks"].ToString(),
                ArticleName = dr["nazwa"].ToString(),
                Quantity = (decimal)dr["ilosc"],
                UserId = (int)dr["uzyt_id"],
                UserName = dr["login"].ToString(),
                Date = (DateTime)dr["data"]
            }).ToList();
        }

        /// <summary>
        /// Locks the location's snapshot row for the user; null when someone else holds the lock
        /// (or there is no such row).
        /// </summary>
        public InventoryPartial LockSnapShotForEditing(int warehouseId, int articleId, decimal localisationId, int userId)
        {
            object rc_id = Polaczenie.Wartosc("update remanent_czesciowy rc set blokada_uzyt_id = @p3 from lokalizacje l where l.lok_id = rc.lok_id " +
                "and l.nr_magazynu = @p0 and rc.art_id = @p1 and rc.lok_id = @p2 and coalesce(rc.blokada_uzyt_id, @p3) = @p3 returning rc.rc_id",
                warehouseId, articleId, (int)localisationId, userId);
            if (rc_id == null)
                return null;
            return PozycjeMigawkiCz("rc.rc_id = @p0", rc_id).FirstOrDefault();
        }

        public void ReleaseTheLock(int articleId, decimal localisationId)
        {
            Polaczenie.Wykonaj("update remanent_czesciowy set blokada_uzyt_id = null where art_id = @p0 and lok_id = @p1", articleId, (int)localisationId);
        }

        /// <summary>
        /// Returns the partial-stocktake locations of all warehouses with their status.
        /// </summary>
        public InventoryLocalisationStatus[] GetLocalisationStatus()
        {
            return StatusyLokalizacji("");
        }

        public InventoryLocalisationStatus[] GetWarehouseLocalisationsStatuses(int warehouseId)
        {
            return StatusyLokalizacji(" and l.nr_magazynu = @p0", warehouseId);
        }

        private static InventoryLocalisationStatus[] StatusyLokalizacji(string warunek, params object[] wartosci)
        {
            DataTable dt = Polaczenie.Tabela("select g.nazwa as magazyn, l.nazwa, l.lok_id, l.status from lokalizacje l join magazyny g on g.nr_magazynu = l.nr_magazynu " +
                "where not l.komis" + warunek + " order by g.nr_magazynu, l.nazwa", wartosci);
            return dt.Rows.Cast<DataRow>().Select(dr => new InventoryLocalisationStatus
            {
                WarehouseName = dr["magazyn"].ToString(),
                LocalisationName = dr["nazwa"].ToString(),
                LocalisationId = (int)dr["lok_id"],
                Status = dr["status"] == DBNull.Value ? null : dr["status"].ToString()
            }).ToArray();
        }

        /// <summary>
        /// Deletes the location's scans. The location goes back to waiting for scans (C), marked
        /// with the user who did it.
        /// </summary>
        public void ResetPartialRemanentScan(int userId, int localisationId)
        {
            Polaczenie.Wykonaj("delete from remanent_czesciowy_skan where lok_id = @p1; " +
                "update lokalizacje set status = 'C', uzyt_id = @p0, data = now() where lok_id = @p1", userId, localisationId);
        }

        /// <summary>
        /// Withdraws the location's count: deletes its snapshot and scans, and marks it not counted.
        /// </summary>
        public void RevertPartialInventoryProcess(int localisationId)
        {
            Polaczenie.Wykonaj("delete from remanent_czesciowy_skan where lok_id = @p0; delete from remanent_czesciowy where lok_id = @p0; " +
                "update lokalizacje set status = null, data = now() where lok_id = @p0", localisationId);
        }

        /// <summary>
        /// Returns the scans of one article in one location: data, ilosc, nazwisko_imie.
        /// </summary>
        public DataTable ZaladujListeZeskanowanychCz(int nr_magazynu, int art_id, int lok_id)
        {
            return Polaczenie.Tabela("select s.data, trim_scale(s.ilosc) as ilosc, coalesce(u.nazwisko_imie, '') as nazwisko_imie from remanent_czesciowy_skan s " +
                "join lokalizacje l on l.lok_id = s.lok_id left join uzytkownicy u on u.uzyt_id = s.uzyt_id " +
                "where l.nr_magazynu = @p0 and s.art_id = @p1 and s.lok_id = @p2 order by s.data, s.rcs_id", nr_magazynu, art_id, lok_id);
        }

        /// <summary>
        /// Returns the articles' prices from the warehouse's last PZ, the prices locations close at.
        /// </summary>
        public Dictionary<int, decimal> CenyZakupuCz(int nr_magazynu, int[] art_ids)
        {
            DataTable dt = Polaczenie.Tabela("select r.art_id, " + CenaOstatniejPZ + " as cena from artykuly r where r.art_id = any(@p1)", nr_magazynu, art_ids);
            return dt.Rows.Cast<DataRow>().ToDictionary(dr => (int)dr["art_id"], dr => (decimal)dr["cena"]);
        }

        /// <summary>
        /// Closes the finished locations (F) of the branch's warehouses. The differences (scans less
        /// snapshot), summed per article and warehouse, go into partial-stocktake documents
        /// (znacznik 16384): surplus into a PlusR, shortage into a MinR, at the last PZ price. The
        /// locations get status O and their snapshot and scans are deleted. All or nothing.
        /// </summary>
        public void ZamknijZakonczoneLokalizacje(int filia, int uzyt_id, int nr_waluty)
        {
            const string zakonczone = "select lok_id from lokalizacje where status = 'F' and not komis and nr_magazynu in (select nr_magazynu from magazyny where filia_id = @p0)";
            using (NpgsqlConnection con = Polaczenie.Otworz())
            using (NpgsqlTransaction tr = con.BeginTransaction())
            {
                DataTable roznice = Polaczenie.Tabela(con, "select l.nr_magazynu, l.nazwa as lokalizacja, x.art_id, sum(x.ilosc) as roznica " +
                    "from (select lok_id, art_id, -stan as ilosc from remanent_czesciowy union all select lok_id, art_id, ilosc from remanent_czesciowy_skan) x " +
                    "join lokalizacje l on l.lok_id = x.lok_id where l.lok_id in (" + zakonczone + ") group by l.nr_magazynu, l.nazwa, x.art_id order by 1, 2, 3", filia);
                foreach (var magazyn in roznice.Rows.Cast<DataRow>().GroupBy(dr => (int)dr["nr_magazynu"]))
                {
                    // Totals per article (the rows are per article and location).
                    var artykuly = magazyn.GroupBy(dr => (int)dr["art_id"]).Select(g => new { art_id = g.Key, roznica = g.Sum(dr => (decimal)dr["roznica"]) }).ToList();
                    string uwagi = "Remanent częściowy: " + string.Join(", ", magazyn.Select(dr => dr["lokalizacja"].ToString()).Distinct());
                    foreach (string rodzaj in new[] { "N", "Y" })
                    {
                        var pozycje = artykuly.Where(a => rodzaj == "N" ? a.roznica > 0 : a.roznica < 0).ToList();
                        if (pozycje.Count == 0)
                            continue;
                        int dok_id = NowyDokument(con, rodzaj, magazyn.Key, uzyt_id, nr_waluty, filia);
                        Polaczenie.Polecenie(con, "update dokumenty set znacznik = 16384, uwagi = @p1 where dok_id = @p0", dok_id, uwagi).ExecuteNonQuery();
                        foreach (var p in pozycje)
                            Polaczenie.Polecenie(con, "insert into pozycje (dok_id, art_id, ilosc, cena_netto, stawka_vat) select @p1, r.art_id, @p2, " + CenaOstatniejPZ +
                                ", r.stawka_vat from artykuly r where r.art_id = @p3", magazyn.Key, dok_id, Math.Abs(p.roznica), p.art_id).ExecuteNonQuery();
                        PrzeliczDokument(con, dok_id);
                    }
                }
                Polaczenie.Polecenie(con, "delete from remanent_czesciowy_skan where lok_id in (" + zakonczone + "); delete from remanent_czesciowy where lok_id in (" + zakonczone + "); " +
                    "update lokalizacje set status = 'O', uzyt_id = @p1, data = now() where lok_id in (" + zakonczone + ")", filia, uzyt_id).ExecuteNonQuery();
                tr.Commit();
            }
        }
    }
}
