using System;
using System.Data;
using Npgsql;
using SelroTro.Ogolne;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Stocktake: counting an article in the snapshot (editing, locking, scanning).
    /// </summary>
    public partial class ZWRemanent
    {
        /// <summary>
        /// The snapshot's table name in the change history (FmHistoria).
        /// </summary>
        private const string TabelaHistorii = "REMANENT_SNAPSHOT";

        /// <summary>
        /// Locks the snapshot row for the user. Returns "" when the lock was free or already the
        /// user's (or there is no such row), otherwise the login of whoever holds it.
        /// </summary>
        public string ZablokujArtykulWMigawce(int nr_magazynu, int art_id, int uzyt_id)
        {
            if (Polaczenie.Wykonaj("update remanent_migawka set blokada_uzyt_id = @p2 where nr_magazynu = @p0 and art_id = @p1 " +
                "and (blokada_uzyt_id is null or blokada_uzyt_id = @p2)", nr_magazynu, art_id, uzyt_id) > 0)
                return "";
            object login = Polaczenie.Wartosc("select blokada_login from v_remanent_migawka where nr_magazynu = @p0 and art_id = @p1", nr_magazynu, art_id);
            return login == null ? "" : login.ToString();
        }

        public void OdblokujArtykulSnapshot(int rs_id)
        {
            Polaczenie.Wykonaj("update remanent_migawka set blokada_uzyt_id = null where rs_id = @p0", rs_id);
        }

        /// <summary>
        /// Returns the snapshot row as it is now, with the article's current reservation (field 7).
        /// </summary>
        public string OdswiezArtykulZMigawki(int rs_id)
        {
            DataRow dr = Polaczenie.Tabela("select rs.*, coalesce(m.stan_rezerwacji, 0) as rez_teraz from v_remanent_migawka rs " +
                "left join magazyn_artykul m on m.art_id = rs.art_id and m.nr_magazynu = rs.nr_magazynu where rs.rs_id = @p0", rs_id).Rows[0];
            dr["stan_rezerwacji"] = dr["rez_teraz"];
            return LiniaMigawki(dr);
        }

        public decimal ZwrocStanRZDoRem(int art_id, int nr_magazynu)
        {
            object rez = Polaczenie.Wartosc("select stan_rezerwacji from magazyn_artykul where art_id = @p0 and nr_magazynu = @p1", art_id, nr_magazynu);
            return rez == null ? 0 : Liczba(rez).ToDecimal();
        }

        /// <summary>
        /// Saves the counted quantity and remarks (a scan keeps the remarks), with who and when;
        /// false when there is no such row or the save failed.
        /// </summary>
        public bool AktualizujArtykulRemanent(int art_id, int nr_magazynu, decimal ilosc, string uwagi, int uzyt_id, bool skan)
        {
            try
            {
                using (NpgsqlConnection con = Polaczenie.Otworz())
                using (NpgsqlTransaction tr = con.BeginTransaction())
                {
                    if (!Zapisz(con, art_id, nr_magazynu, ilosc, uwagi, uzyt_id, skan))
                        return false;
                    tr.Commit();
                    return true;
                }
            }
            catch (NpgsqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Saves a count inside an open transaction. Each changed field first goes into the history
        /// with its value before the change.
        /// </summary>
        private static bool Zapisz(NpgsqlConnection con, int art_id, int nr_magazynu, decimal ilosc, string uwagi, int uzyt_id, bool skan)
        {
            DataTable dt = Polaczenie.Tabela(con, "select rs_id, stan_stwierdzony, uwagi from remanent_migawka where art_id = @p0 and nr_magazynu = @p1 for update",
                art_id, nr_magazynu);
            if (dt.Rows.Count == 0)
                return false;
            DataRow dr = dt.Rows[0];
            int rs_id = (int)dr["rs_id"];
            if (skan)
                uwagi = dr["uwagi"].ToString();

            string historia = "insert into historia_zmian (tabela, rekord_id, pole, wartosc, uzyt_id) values (@p0, @p1, @p2, @p3, @p4)";
            if ((decimal)dr["stan_stwierdzony"] != ilosc)
                Polaczenie.Polecenie(con, historia, TabelaHistorii, rs_id, "stan_stwierdzony", Liczba(dr["stan_stwierdzony"]), uzyt_id).ExecuteNonQuery();
            if (dr["uwagi"].ToString() != uwagi)
                Polaczenie.Polecenie(con, historia, TabelaHistorii, rs_id, "uwagi", dr["uwagi"].ToString(), uzyt_id).ExecuteNonQuery();

            Polaczenie.Polecenie(con, "update remanent_migawka set stan_stwierdzony = @p1, uwagi = @p2, uzyt_id = @p3, data_zmiany = now() where rs_id = @p0",
                rs_id, ilosc, uwagi, uzyt_id).ExecuteNonQuery();
            return true;
        }

        public int OdczytajRS_ID(int art_id, int nr_magazynu, int mig_id)
        {
            object rs_id = Polaczenie.Wartosc("select rs_id from remanent_migawka where art_id = @p0 and nr_magazynu = @p1 and mig_id = @p2",
                art_id, nr_magazynu, mig_id);
            return rs_id == null ? 0 : (int)rs_id;
        }

        /// <summary>
        /// Scans an article (by art_id, or by barcode when it is 0): adds the quantity to the counted
        /// quantity and records the scan. Result: "0" unknown barcode, "Z|" the article is not in
        /// the warehouse's snapshot, "B|login" someone else has locked the row, "R|" the row was
        /// counted without scans to the computer's stock (a scan would count it twice), "-1" an
        /// error; otherwise the snapshot row after the scan.
        /// </summary>
        public string ZeskanujArtykulRemanent(int art_id, int nr_magazynu, string kod_kreskowy, int ilosc, int uzyt_id)
        {
            try
            {
                int rs_id;
                using (NpgsqlConnection con = Polaczenie.Otworz())
                using (NpgsqlTransaction tr = con.BeginTransaction())
                {
                    if (art_id == 0)
                    {
                        object art = Polaczenie.Polecenie(con, "select art_id from kody_kreskowe where kod = @p0", kod_kreskowy).ExecuteScalar();
                        if (art == null)
                            return "0";
                        art_id = (int)art;
                    }

                    DataTable dt = Polaczenie.Tabela(con, "select r.rs_id, r.blokada_uzyt_id, coalesce(b.login, '') as login, r.stan_stwierdzony, " +
                        "r.stan_calkowity - r.stan_wz as stan, r.data_zmiany, exists(select 1 from remanent_skany s where s.rs_id = r.rs_id) as skany " +
                        "from remanent_migawka r left join uzytkownicy b on b.uzyt_id = r.blokada_uzyt_id " +
                        "where r.art_id = @p0 and r.nr_magazynu = @p1 for update of r", art_id, nr_magazynu);
                    if (dt.Rows.Count == 0)
                        return "Z|";
                    DataRow dr = dt.Rows[0];
                    if (dr["blokada_uzyt_id"] != DBNull.Value && (int)dr["blokada_uzyt_id"] != uzyt_id)
                        return "B|" + dr["login"];
                    decimal stwierdzony = (decimal)dr["stan_stwierdzony"];
                    if (dr["data_zmiany"] != DBNull.Value && !(bool)dr["skany"] && stwierdzony == (decimal)dr["stan"])
                        return "R|";

                    rs_id = (int)dr["rs_id"];
                    Polaczenie.Polecenie(con, "insert into remanent_skany (rs_id, ilosc, uzyt_id) values (@p0, @p1, @p2)", rs_id, ilosc, uzyt_id).ExecuteNonQuery();
                    Zapisz(con, art_id, nr_magazynu, stwierdzony + ilosc, null, uzyt_id, true);
                    tr.Commit();
                }
                return OdswiezArtykulZMigawki(rs_id);
            }
            catch (NpgsqlException)
            {
                return "-1";
            }
        }

        public DataTable ZaladujListeZeskanowanych(int rs_id)
        {
            return Polaczenie.Tabela("select s.rskan_id, s.data, s.ilosc, coalesce(u.nazwisko_imie, '') as nazwisko_imie from remanent_skany s " +
                "left join uzytkownicy u on u.uzyt_id = s.uzyt_id where s.rs_id = @p0 order by s.data, s.rskan_id", rs_id);
        }

        /// <summary>
        /// Deletes a scan and saves the counted quantity without it (ilosc: the new quantity).
        /// </summary>
        public bool UsunPozycjeSkanRemanent(int rskan_id, int art_id, int nr_magazynu, decimal ilosc, int uzyt_id)
        {
            try
            {
                using (NpgsqlConnection con = Polaczenie.Otworz())
                using (NpgsqlTransaction tr = con.BeginTransaction())
                {
                    if (Polaczenie.Polecenie(con, "delete from remanent_skany where rskan_id = @p0", rskan_id).ExecuteNonQuery() == 0)
                        return false;
                    if (!Zapisz(con, art_id, nr_magazynu, ilosc, null, uzyt_id, true))
                        return false;
                    tr.Commit();
                    return true;
                }
            }
            catch (NpgsqlException)
            {
                return false;
            }
        }
    }
}
