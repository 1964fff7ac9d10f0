using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Npgsql;
using SelroTro.Ogolne;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Stocktake: import and export of counts, the summary, the location, moving RZ onto a MinR.
    /// </summary>
    public partial class ZWRemanent
    {
        /// <summary>
        /// Saves "prefix|index|quantity|remarks" lines as counted quantities in the warehouse's snapshot
        /// (empty remarks keep the old ones). Returns the lines not found in the snapshot.
        /// </summary>
        public string[] ImportujStany(string[] linie, int uzyt_id, int nr_magazynu)
        {
            List<string> bledy = new List<string>();
            using (NpgsqlConnection con = Polaczenie.Otworz())
            using (NpgsqlTransaction tr = con.BeginTransaction())
            {
                foreach (string linia in linie)
                {
                    string[] pola = linia.Split('|');
                    int ile = Polaczenie.Polecenie(con, "update remanent_migawka set stan_stwierdzony = @p3, " +
                        "uwagi = case when @p4 = '' then uwagi else @p4 end, uzyt_id = @p5, data_zmiany = now() " +
                        "where nr_magazynu = @p0 and prefiks_rem = @p1::citext and indeks_rem = @p2::citext",
                        nr_magazynu, pola[0].Trim(), pola[1].Trim(), pola[2].ToDecimal(), pola[3], uzyt_id).ExecuteNonQuery();
                    if (ile == 0)
                        bledy.Add(linia);
                }
                tr.Commit();
            }
            return bledy.ToArray();
        }

        /// <summary>
        /// Returns the snapshot of all warehouses for the CSV export, with the window's filter, date
        /// added and mode (1 all, 2 differences, 3 uncounted); tylko_dodatnie: stock - LZ above zero.
        /// </summary>
        public DataTable ZaladujSnapshotEksport(string filtr, DateTime data_dodania, bool tylko_dodatnie, int tryb)
        {
            List<object> par = new List<object>();
            string sql = "select rs.nr_magazynu, rs.strefa_rem as lokalizacja, rs.prefiks_rem as prefiks, rs.indeks_rem as indeks, " +
                "rs.nazwa_rem as nazwa, rs.stan_calkowity, rs.stan_calkowity - rs.stan_wz as stan_min_wz, " +
                "coalesce(m.stan_rezerwacji, 0) as stan_rezerwacji, rs.stan_wz, rs.stan_stwierdzony, rs.roznica, rs.uwagi, " +
                "coalesce(u.nazwisko_imie, '') as nazwisko_imie from v_remanent_migawka rs " +
                "left join magazyn_artykul m on m.art_id = rs.art_id and m.nr_magazynu = rs.nr_magazynu " +
                "left join uzytkownicy u on u.uzyt_id = rs.uzyt_id where 1=1";
            if (tylko_dodatnie)
                sql += " and rs.stan_calkowity - rs.stan_wz > 0";
            if (tryb == 2)
                sql += " and rs.roznica <> 0";
            if (tryb == 3)
                sql += " and rs.data_zmiany is null";
            sql += " " + filtr;
            if (data_dodania != DateTime.MinValue)
            {
                par.Add(data_dodania.Date);
                sql += " and rs.data_wpisu >= @p0 and rs.data_wpisu < @p0 + interval '1 day'";
            }
            sql += " order by rs.nr_magazynu, rs.prefiks_indeks_rem";
            return Polaczenie.Tabela(sql, par.ToArray());
        }

        /// <summary>
        /// Returns "shortage quantity|shortage value|surplus quantity|surplus value" of the warehouse's
        /// snapshot at purchase prices. Shortage is negative; row values are rounded as in CLArtRem.
        /// </summary>
        public string PodsumowanieRem(int nr_magazynu)
        {
            DataRow dr = Polaczenie.Tabela("select coalesce(sum(least(roznica, 0)), 0) as il_nie, " +
                "coalesce(sum(round(least(roznica, 0) * cena_zakupu, 2)), 0) as wart_nie, " +
                "coalesce(sum(greatest(roznica, 0)), 0) as il_nad, " +
                "coalesce(sum(round(greatest(roznica, 0) * cena_zakupu, 2)), 0) as wart_nad " +
                "from v_remanent_migawka where nr_magazynu = @p0", nr_magazynu).Rows[0];
            return Liczba(dr["il_nie"]) + "|" + ((decimal)dr["wart_nie"]).ToString("0.00", CultureInfo.InvariantCulture) + "|" +
                Liczba(dr["il_nad"]) + "|" + ((decimal)dr["wart_nad"]).ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the warehouse's snapshot rows as CLArtRem lines: all, or only those with a difference.
        /// </summary>
        public string[] ZaladujArtykulyDoEksportuRemanent(int nr_magazynu, bool tylko_roznice)
        {
            DataTable dt = Polaczenie.Tabela("select * from v_remanent_migawka where nr_magazynu = @p0" +
                (tylko_roznice ? " and roznica <> 0" : "") + " order by prefiks_indeks_rem", nr_magazynu);
            string[] wynik = new string[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
                wynik[i] = LiniaMigawki(dt.Rows[i]);
            return wynik;
        }

        /// <summary>
        /// Sets the article's location in the warehouse and in its snapshot row.
        /// </summary>
        public void AktualizujLokalizacje(int nr_magazynu, int uzyt_id, string lokalizacja, int rs_id, int art_id)
        {
            using (NpgsqlConnection con = Polaczenie.Otworz())
            using (NpgsqlTransaction tr = con.BeginTransaction())
            {
                Polaczenie.Polecenie(con, "update magazyn_artykul set lokalizacja = @p2 where art_id = @p0 and nr_magazynu = @p1",
                    art_id, nr_magazynu, lokalizacja).ExecuteNonQuery();
                Polaczenie.Polecenie(con, "update remanent_migawka set strefa_rem = @p1 where rs_id = @p0", rs_id, lokalizacja).ExecuteNonQuery();
                tr.Commit();
            }
        }

        /// <summary>
        /// Uncertain articles of the warehouse's snapshot (counted below the snapshot's RZ): their RZ
        /// goes as items into a new MinR at the purchase price and leaves the snapshot (book stock
        /// less RZ, RZ zero). Rows locked by another user stay as they are. Returns 1 moved,
        /// 0 nothing uncertain, -1 not all moved (locked rows), -2 an error.
        /// </summary>
        public int PrzeniesRZNaMinR(int nr_magazynu, int uzyt_id)
        {
            try
            {
                using (NpgsqlConnection con = Polaczenie.Otworz())
                using (NpgsqlTransaction tr = con.BeginTransaction())
                {
                    DataTable dt = Polaczenie.Tabela(con,
                        "select rs.rs_id, rs.art_id, rs.stan_rezerwacji, rs.cena_zakupu, a.stawka_vat, " +
                        "(rs.blokada_uzyt_id is not null and rs.blokada_uzyt_id <> @p1) as zablokowany " +
                        "from remanent_migawka rs join artykuly a on a.art_id = rs.art_id " +
                        "where rs.nr_magazynu = @p0 and rs.stan_rezerwacji > 0 and rs.stan_stwierdzony < rs.stan_rezerwacji " +
                        "order by rs.prefiks_indeks_rem", nr_magazynu, uzyt_id);
                    if (dt.Rows.Count == 0)
                        return 0;

                    int dok_id = 0;
                    bool pominiete = false;
                    foreach (DataRow dr in dt.Rows)
                    {
                        if ((bool)dr["zablokowany"])
                        {
                            pominiete = true;
                            continue;
                        }
                        if (dok_id == 0)
                        {
                            dok_id = NowyDokument(con, "Y", nr_magazynu, uzyt_id, CLOgolne.WalutaDomyslna,
                                (int)Polaczenie.Polecenie(con, "select filia_id from magazyny where nr_magazynu = @p0", nr_magazynu).ExecuteScalar());
                            Polaczenie.Polecenie(con, "update dokumenty set uwagi = 'RZ z remanentu' where dok_id = @p0", dok_id).ExecuteNonQuery();
                        }
                        Polaczenie.Polecenie(con, "insert into pozycje (dok_id, art_id, ilosc, cena_netto, stawka_vat) values (@p0, @p1, @p2, @p3, @p4)",
                            dok_id, dr["art_id"], dr["stan_rezerwacji"], dr["cena_zakupu"], dr["stawka_vat"]).ExecuteNonQuery();
                        Polaczenie.Polecenie(con, "update remanent_migawka set stan_calkowity = stan_calkowity - stan_rezerwacji, stan_rezerwacji = 0 " +
                            "where rs_id = @p0", dr["rs_id"]).ExecuteNonQuery();
                    }
                    if (dok_id != 0)
                        PrzeliczDokument(con, dok_id);
                    tr.Commit();
                    return pominiete ? -1 : 1;
                }
            }
            catch (NpgsqlException)
            {
                return -2;
            }
        }
    }
}
