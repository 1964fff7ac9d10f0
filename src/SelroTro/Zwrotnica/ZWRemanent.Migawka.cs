using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Stocktake: taking and deleting the stock snapshot.
    /// </summary>
    public partial class ZWRemanent
    {
        /// <summary>
        /// Returns the warehouse's articles picked by the FmFiltrArt filter (a, m) or by one art_id,
        /// as "art_id|prefix|index". klucze gets their reservations as "prefix|index|quantity|
        /// document number", or the single key "BLAD" on an error.
        /// </summary>
        public string[] SprawdzDanePrzedMigawka(string filtr, bool roznice, int art_id, int nr_magazynu, out string[] klucze)
        {
            string warunek = art_id != 0 ? "a.art_id = @p1" : filtr != "" ? filtr : "true";
            try
            {
                DataTable dt = Polaczenie.Tabela("select a.art_id, a.prefiks, a.indeks from artykuly a " +
                    "join magazyn_artykul m on m.art_id = a.art_id and m.nr_magazynu = @p0 where " + warunek + " order by a.art_id", nr_magazynu, art_id);
                List<string> lista = new List<string>();
                foreach (DataRow dr in dt.Rows)
                    lista.Add(dr["art_id"] + "|" + dr["prefiks"] + "|" + dr["indeks"]);

                DataTable rez = Polaczenie.Tabela("select a.prefiks, a.indeks, r.ilosc, r.nr_dokumentu from rezerwacje r " +
                    "join artykuly a on a.art_id = r.art_id join magazyn_artykul m on m.art_id = a.art_id and m.nr_magazynu = r.nr_magazynu " +
                    "where r.nr_magazynu = @p0 and " + warunek + " order by a.prefiks, a.indeks, r.rez_id", nr_magazynu, art_id);
                List<string> rezerwacje = new List<string>();
                foreach (DataRow dr in rez.Rows)
                    rezerwacje.Add(dr["prefiks"] + "|" + dr["indeks"] + "|" + Liczba(dr["ilosc"]) + "|" + dr["nr_dokumentu"]);
                klucze = rezerwacje.ToArray();
                return lista.ToArray();
            }
            catch (NpgsqlException)
            {
                klucze = new string[] { "BLAD" };
                return new string[0];
            }
        }

        /// <summary>
        /// Adds snapshot rows for the articles of the condition (" a.art_id in (...) ") or one art_id:
        /// book stock, LZ, reservations, the price of the warehouse's last PZ, location and shelf.
        /// An article already in the warehouse's snapshot keeps its row. Returns an empty array when
        /// all went in, otherwise the error messages.
        /// </summary>
        public string[] PrzygotujDaneDoMigawki(int nr_magazynu, string warunek, bool roznice, int uzyt_id, int art_id, bool zerowanie, bool tylko_niezerowe)
        {
            string sql = "insert into remanent_migawka (mig_id, nr_magazynu, art_id, prefiks_rem, indeks_rem, prefiks_indeks_rem, nazwa_rem, " +
                "strefa_rem, regal_rem, stan_calkowity, stan_wz, stan_rezerwacji, cena_zakupu, uzyt_id, data_wpisu, zerowanie) " +
                "select @p1, m.nr_magazynu, a.art_id, a.prefiks, a.indeks, a.prefiks || a.indeks, a.nazwa, m.lokalizacja, m.lokalizacja_strefa, " +
                "m.stan_calkowity, m.stan_wz, m.stan_rezerwacji, cena_ostatniej_pz(a.art_id, m.nr_magazynu), @p2, now(), @p3 " +
                "from artykuly a join magazyn_artykul m on m.art_id = a.art_id and m.nr_magazynu = @p0 where " +
                (art_id != 0 ? "a.art_id = @p4" : warunek);
            if (tylko_niezerowe)
                sql += " and m.stan_calkowity <> 0";
            sql += " on conflict (nr_magazynu, art_id) do nothing";
            try
            {
                using (NpgsqlConnection con = Polaczenie.Otworz())
                {
                    object mig_id = Polaczenie.Polecenie(con, "select nextval('remanent_migawka_mig_id')::int").ExecuteScalar();
                    Polaczenie.Polecenie(con, sql, nr_magazynu, mig_id, uzyt_id, zerowanie, art_id).ExecuteNonQuery();
                }
                return new string[0];
            }
            catch (NpgsqlException ex)
            {
                return new string[] { ex.Message };
            }
        }

        /// <summary>
        /// Returns the warehouse's snapshot rows with a difference, picked by the article filter
        /// (a, m), the snapshot filter and the date added, without paging.
        /// </summary>
        public string[] ZaladujSnapshotTylkoRoznice(string filtr, int nr_magazynu, string filtr_migawki, DateTime data_dodania)
        {
            string sql = "select rs.* from v_remanent_migawka rs join artykuly a on a.art_id = rs.art_id " +
                "left join magazyn_artykul m on m.art_id = rs.art_id and m.nr_magazynu = rs.nr_magazynu " +
                "where rs.nr_magazynu = @p0 and rs.roznica <> 0";
            if (filtr != "")
                sql += " and " + filtr;
            sql += " " + filtr_migawki;
            if (data_dodania != DateTime.MinValue)
                sql += " and rs.data_wpisu >= @p1 and rs.data_wpisu < @p1 + interval '1 day'";
            sql += " order by rs.prefiks_indeks_rem, rs.rs_id";

            DataTable dt = Polaczenie.Tabela(sql, nr_magazynu, data_dodania.Date);
            string[] wynik = new string[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
                wynik[i] = LiniaMigawki(dt.Rows[i]);
            return wynik;
        }

        /// <summary>
        /// Deletes the warehouse's snapshot rows picked by the article filter (a, m), added on the
        /// day data_dodania (MinValue: any day) and, with tylko_niepoliczone, not yet counted.
        /// </summary>
        public bool UsunSnapshot(int nr_magazynu, DateTime data_dodania, string filtr, bool tylko_niepoliczone)
        {
            string sql = "delete from remanent_migawka rs using artykuly a " +
                "left join magazyn_artykul m on m.art_id = a.art_id and m.nr_magazynu = @p0 " +
                "where a.art_id = rs.art_id and rs.nr_magazynu = @p0";
            if (filtr != "")
                sql += " and " + filtr;
            if (data_dodania != DateTime.MinValue)
                sql += " and rs.data_wpisu >= @p1 and rs.data_wpisu < @p1 + interval '1 day'";
            if (tylko_niepoliczone)
                sql += " and rs.data_zmiany is null";
            try
            {
                Polaczenie.Wykonaj(sql, nr_magazynu, data_dodania.Date);
                return true;
            }
            catch (NpgsqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Whether any snapshot exists (any remanent_migawka row).
        /// </summary>
        public bool SprawdzCzyJestMigawka()
        {
            return (bool)Polaczenie.Wartosc("select exists(select 1 from remanent_migawka)");
        }
    }
}
