using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Npgsql;
using SelroTro.Ogolne;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Stocktake data: the snapshot, counting, the PlusR and MinR documents, the partial and the
    /// consignment stocktake.
    /// </summary>
    public partial class ZWRemanent
    {
        /// <summary>
        /// Whether the warehouse has an open consignment stocktake; null when the check failed.
        /// </summary>
        public bool? SprawdzCzyRemanentKomisu(int nr_magazynu)
        {
            try
            {
                return (bool)Polaczenie.Wartosc("select exists(select 1 from remanent_komis where nr_magazynu = @p0 and not zamkniety)", nr_magazynu);
            }
            catch (NpgsqlException)
            {
                return null;
            }
        }

        /// <summary>
        /// Loads a page of the warehouse's snapshot in sort-key order (rs_id breaks ties): from the
        /// start, from the end (odKonca), or after the boundary row (wartosc, rs_id; an empty
        /// wartosc is compared like any other) going down or before it going up, or from the
        /// boundary row itself when filtr is null (a refresh). With no boundary row (rs_id 0) and
        /// a filtr it starts at the first row whose key starts with that text. Mode 1 is all rows,
        /// 2 only differences, 3 only uncounted. Rows going up come nearest the boundary first.
        /// stanyRez gets the current reservation of each row's article.
        /// </summary>
        public string[] ZaladujSnapshot(string sortKolumna, string wartosc, int rs_id, int ile, int nr_magazynu, bool odKonca, int tryb,
            string filtrMigawki, DateTime dataDodania, bool tylkoNiezerowe, bool wDol, string filtr, out decimal[] stanyRez)
        {
            bool data = sortKolumna == "data_wpisu" || sortKolumna == "data_zmiany";
            bool liczba = sortKolumna.StartsWith("stan_") || sortKolumna == "roznica";
            string wyr = sortKolumna == "data_zmiany" ? "coalesce(data_zmiany, '0001-01-01')" : "(" + sortKolumna + ")";
            if (!data && !liczba)
                wyr = "(" + sortKolumna + ")::citext";

            List<object> par = new List<object> { nr_magazynu };
            // Reservation as a subquery: a join would make the bare sort keys ambiguous.
            string sql = "select rs.*, coalesce((select m.stan_rezerwacji from magazyn_artykul m where m.art_id = rs.art_id " +
                "and m.nr_magazynu = rs.nr_magazynu), 0) as rez_teraz from v_remanent_migawka rs where rs.nr_magazynu = @p0";
            if (tryb == 2)
                sql += " and roznica <> 0";
            if (tryb == 3)
                sql += " and data_zmiany is null";
            if (tylkoNiezerowe)
                sql += " and rs.stan_calkowity <> 0";
            sql += " " + filtrMigawki;
            if (dataDodania != DateTime.MinValue)
            {
                par.Add(dataDodania.Date);
                sql += " and data_wpisu >= @p1 and data_wpisu < @p1 + interval '1 day'";
            }

            string granica = rs_id != 0 ? wartosc : filtr;
            if (rs_id != 0 || filtr != "")
            {
                par.Add(data ? (object)new DateTime(long.Parse(granica)) : liczba ? (object)granica.ToDecimal() : granica);
                string p = "@p" + (par.Count - 1) + (data || liczba ? "" : "::citext");
                if (rs_id == 0)
                {
                    sql += " and " + wyr + " >= " + p;
                    par.Add(filtr.Replace("%", "") + "%");
                    sql += " and exists(select 1 from v_remanent_migawka x where x.nr_magazynu = @p0 and " + wyr.Replace("(" + sortKolumna + ")", "(x." + sortKolumna + ")") + " ilike @p" + (par.Count - 1) + ")";
                }
                else
                {
                    par.Add(rs_id);
                    string op = filtr == null ? ">=" : wDol ? ">" : "<";
                    sql += " and (" + wyr + ", rs_id) " + op + " (" + p + ", @p" + (par.Count - 1) + ")";
                }
            }
            string kier = wDol && !odKonca ? "" : " desc";
            par.Add(ile);
            sql += " order by " + wyr + kier + ", rs_id" + kier + " limit @p" + (par.Count - 1);

            DataTable dt = Polaczenie.Tabela(sql, par.ToArray());
            string[] wynik = new string[dt.Rows.Count];
            stanyRez = new decimal[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                wynik[i] = LiniaMigawki(dt.Rows[i]);
                stanyRez[i] = Liczba(dt.Rows[i]["rez_teraz"]).ToDecimal();
            }
            return wynik;
        }

        /// <summary>
        /// The snapshot row as 19 fields separated by '|', in the order the CLArtRem constructor reads.
        /// </summary>
        internal static string LiniaMigawki(DataRow dr)
        {
            return string.Join("|", new string[] {
                dr["art_id"].ToString(), dr["strefa_rem"].ToString(), dr["prefiks_rem"].ToString(), dr["indeks_rem"].ToString(),
                dr["nazwa_rem"].ToString(), Liczba(dr["stan_calkowity"]), Liczba(dr["stan_wz"]), Liczba(dr["stan_rezerwacji"]),
                Liczba(dr["stan_stwierdzony"]), dr["uwagi"].ToString(), dr["login_rem"].ToString(), Data(dr["data_zmiany"]),
                Data(dr["data_wpisu"]), dr["rs_id"].ToString(), dr["mig_id"].ToString(), Liczba(dr["cena_zakupu"]),
                (decimal)dr["roznica"] != 0 ? "T" : "N", dr["blokada_login"].ToString(), dr["regal_rem"].ToString() });
        }

        internal static string Liczba(object o)
        {
            return o == DBNull.Value ? "0" : ((decimal)o).ToString("0.###", CultureInfo.InvariantCulture);
        }

        internal static string Data(object o)
        {
            return o == DBNull.Value ? "" : ((DateTime)o).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
