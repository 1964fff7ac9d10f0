using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;
using SelroTro.Ogolne;
using SelroTro.Ogolne.Dto.Magazyn;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Remanent: dokumenty PlusR i MinR.
    /// </summary>
    public partial class ZWRemanent
    {
        /// <summary>
        /// Dokumenty remanentowe filii jednego rodzaju ("N" PlusR, "Y" MinR) jako 11 pól:
        /// id|numer|numer powiązany|data (ticks)|netto|vat|stan wydruku|uwagi|status|edycja_id|znacznik.
        /// </summary>
        public string[] ZaladujPlusyMinusy(string rodzaj)
        {
            DataTable dt = Polaczenie.Tabela("select * from dokumenty where rodzaj = @p0 and filia_id = @p1 order by data_wystawienia, dok_id",
                rodzaj, CLOgolne.AktualnieWybranaFilia);
            List<string> wynik = new List<string>();
            foreach (DataRow dr in dt.Rows)
                wynik.Add(string.Join("|", new string[] {
                    dr["dok_id"].ToString(), dr["numer"].ToString(), dr["nr_dok_powiazanego"].ToString(),
                    ((DateTime)dr["data_wystawienia"]).Ticks.ToString(), Liczba(dr["netto"]), Liczba(dr["vat"]),
                    dr["stan_wydrukowania"].ToString(), dr["uwagi"].ToString().Replace("|", " "), dr["status"].ToString(),
                    dr["edycja_id"].ToString(), dr["znacznik"].ToString() }));
            return wynik.ToArray();
        }

        /// <summary>
        /// Nowy pusty dokument rodzaju w magazynie (0: główny filii); jego id albo 0.
        /// </summary>
        public int UtworzPustyDokRem(string rodzaj, int nr_magazynu, int uzyt_id)
        {
            try
            {
                using (NpgsqlConnection con = Polaczenie.Otworz())
                    return NowyDokument(con, rodzaj, nr_magazynu, uzyt_id, CLOgolne.WalutaDomyslna, CLOgolne.AktualnieWybranaFilia);
            }
            catch (NpgsqlException)
            {
                return 0;
            }
        }

        /// <summary>
        /// Zamyka PlusR (0: każdy otwarty filii): nadwyżka wchodzi na stan jako dostawa (PZ
        /// o numerze dokumentu) po cenie pozycji.
        /// </summary>
        public bool UtworzPzKRem(int dok_id, string numer, int uzyt_id)
        {
            return ZamknijDokumenty("N", dok_id, numer, uzyt_id) != -1;
        }

        /// <summary>
        /// Zamyka MinR (0: każdy otwarty filii): niedobór schodzi ze stanu i z dostaw od
        /// najstarszej. Liczba zamkniętych dokumentów, -1 przy błędzie.
        /// </summary>
        public int ZamknijMinusRem(int dok_id, int uzyt_id, bool komis)
        {
            if (komis)
                return ZamknijMinusRemKomis(dok_id, uzyt_id);
            return ZamknijDokumenty("Y", dok_id, "", uzyt_id);
        }

        public string[] ImportPlusaZPliku(string[] linie, int uzyt_id, int nr_waluty, int nr_magazynu)
        {
            return ImportDokumentu("N", linie, uzyt_id, nr_waluty, nr_magazynu);
        }

        public string[] ImportMinusaZPliku(string[] linie, int uzyt_id, int nr_waluty, int nr_magazynu)
        {
            return ImportDokumentu("Y", linie, uzyt_id, nr_waluty, nr_magazynu);
        }

        /// <summary>
        /// Księguje dokument remanentu częściowego tak jak zamknięcie PlusR albo MinR.
        /// </summary>
        public void ClosePartialInventory(ClosePartialInventoryDTO dto)
        {
            ZamknijDokumenty(dto.DocumentType == GenerateDocumentType.Plus ? "N" : "Y", dto.DocumentId, dto.DocumentName, dto.UserId);
        }

        /// <summary>
        /// Linie "PREFIKS;INDEKS;RÓŻNICA" jako pozycje nowego dokumentu magazynu po ostatniej cenie
        /// zakupu; ilość to wartość bezwzględna różnicy. Zwraca linie, których nie dało się wpisać.
        /// </summary>
        private string[] ImportDokumentu(string rodzaj, string[] linie, int uzyt_id, int nr_waluty, int nr_magazynu)
        {
            List<string> bledy = new List<string>();
            try
            {
                using (NpgsqlConnection con = Polaczenie.Otworz())
                using (NpgsqlTransaction tr = con.BeginTransaction())
                {
                    int dok_id = NowyDokument(con, rodzaj, nr_magazynu, uzyt_id, nr_waluty, CLOgolne.AktualnieWybranaFilia);
                    foreach (string linia in linie)
                    {
                        string[] pola = linia.Replace("\"", "").Replace("=", "").Split(';');
                        decimal ilosc;
                        if (pola.Length < 3 || !decimal.TryParse(pola[2].Trim().Replace(',', '.'), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out ilosc)
                            || ilosc == 0 || DodajPozycje(con, dok_id, pola[0].Trim(), pola[1].Trim(), Math.Abs(ilosc)) == 0)
                            bledy.Add(linia);
                    }
                    PrzeliczDokument(con, dok_id);
                    if (bledy.Count < linie.Length)
                        tr.Commit();
                }
            }
            catch (NpgsqlException)
            {
                return linie;
            }
            return bledy.ToArray();
        }

        /// <summary>
        /// Pozycja artykułu o prefiksie i indeksie po ostatniej cenie zakupu w magazynie
        /// dokumentu; 0, gdy takiego artykułu nie ma.
        /// </summary>
        internal static int DodajPozycje(NpgsqlConnection con, int dok_id, string prefiks, string indeks, decimal ilosc)
        {
            return Polaczenie.Polecenie(con, "insert into pozycje (dok_id, art_id, ilosc, cena_netto, stawka_vat) " +
                "select d.dok_id, a.art_id, @p3, cena_ostatniej_pz(a.art_id, d.nr_magazynu), a.stawka_vat from artykuly a, dokumenty d " +
                "where d.dok_id = @p0 and a.prefiks = @p1::citext and a.indeks = @p2::citext", dok_id, prefiks, indeks, ilosc).ExecuteNonQuery();
        }

        /// <summary>
        /// Nowy otwarty dokument filii w magazynie (0: główny filii) z numerem
        /// "PlusR/id/rok" albo "MinR/id/rok"; zwraca jego id.
        /// </summary>
        internal static int NowyDokument(NpgsqlConnection con, string rodzaj, int nr_magazynu, int uzyt_id, int nr_waluty, int filia)
        {
            int dok_id = (int)Polaczenie.Polecenie(con, "insert into dokumenty (rodzaj, filia_id, nr_magazynu, nr_waluty, uzyt_id) values (@p0, @p1, " +
                "coalesce(nullif(@p2, 0), (select nr_magazynu from magazyny where filia_id = @p1 and glowny order by nr_magazynu limit 1)), @p3, @p4) returning dok_id",
                rodzaj, filia, nr_magazynu, nr_waluty, uzyt_id).ExecuteScalar();
            Polaczenie.Polecenie(con, "update dokumenty set numer = @p1 where dok_id = @p0",
                dok_id, (rodzaj == "N" ? "PlusR/" : "MinR/") + dok_id + "/" + DateTime.Now.Year).ExecuteNonQuery();
            return dok_id;
        }

        /// <summary>
        /// Netto i VAT dokumentu z jego pozycji.
        /// </summary>
        internal static void PrzeliczDokument(NpgsqlConnection con, int dok_id)
        {
            Polaczenie.Polecenie(con, "update dokumenty set netto = coalesce((select sum(round(ilosc * cena_netto, 2)) from pozycje where dok_id = @p0), 0), " +
                "vat = coalesce((select sum(round(ilosc * cena_netto * stawka_vat / 100, 2)) from pozycje where dok_id = @p0), 0) where dok_id = @p0", dok_id).ExecuteNonQuery();
        }

        /// <summary>
        /// Zamyka (status W) otwarte dokumenty rodzaju: jeden (dok_id) albo wszystkie otwarte
        /// niekomisowe filii (0), pomijając edytowane przez innych. PlusR przyjmuje pozycje na
        /// stan jako dostawę o numerze PZ numer (pusty: numer dokumentu), MinR zdejmuje je ze
        /// stanu i z dostaw od najstarszej. Liczba zamkniętych, -1 przy błędzie albo gdy
        /// wskazanego dokumentu nie da się zamknąć.
        /// </summary>
        private int ZamknijDokumenty(string rodzaj, int dok_id, string numer, int uzyt_id)
        {
            try
            {
                using (NpgsqlConnection con = Polaczenie.Otworz())
                using (NpgsqlTransaction tr = con.BeginTransaction())
                {
                    DataTable dok = Polaczenie.Tabela(con, "select dok_id, numer, coalesce(nr_magazynu, " +
                        "(select nr_magazynu from magazyny g where g.filia_id = d.filia_id and g.glowny order by nr_magazynu limit 1)) as nr_magazynu " +
                        "from dokumenty d where rodzaj = @p0 and status = 'Z' and edycja_id in (0, @p3) " +
                        "and (dok_id = @p1 or @p1 = 0 and filia_id = @p2 and not komis) order by dok_id for update",
                        rodzaj, dok_id, CLOgolne.AktualnieWybranaFilia, uzyt_id);
                    if (dok_id != 0 && dok.Rows.Count == 0)
                        return -1;
                    foreach (DataRow d in dok.Rows)
                    {
                        string nr_pz = dok_id != 0 && numer != "" ? numer : d["numer"].ToString();
                        if (rodzaj == "N")
                            Polaczenie.Polecenie(con, "insert into dostawy (art_id, nr_magazynu, nr_pz, cena_zakupu, ilosc, pozostalo) " +
                                "select art_id, @p1, @p2, cena_netto, ilosc, ilosc from pozycje where dok_id = @p0 order by poz_id", d["dok_id"], d["nr_magazynu"], nr_pz).ExecuteNonQuery();
                        else
                            foreach (DataRow p in Polaczenie.Tabela(con, "select art_id, ilosc from pozycje where dok_id = @p0 order by poz_id", d["dok_id"]).Rows)
                                Polaczenie.Polecenie(con, "update dostawy s set pozostalo = s.pozostalo - least(s.pozostalo, greatest(0, @p2 - x.przed)) " +
                                    "from (select dost_id, coalesce(sum(pozostalo) over (order by data, dost_id rows between unbounded preceding and 1 preceding), 0) as przed " +
                                    "from dostawy where art_id = @p0 and nr_magazynu = @p1 and pozostalo > 0) x where s.dost_id = x.dost_id",
                                    p["art_id"], d["nr_magazynu"], p["ilosc"]).ExecuteNonQuery();
                        Polaczenie.Polecenie(con, "insert into magazyn_artykul (art_id, nr_magazynu, stan_calkowity) " +
                            "select art_id, @p1, sum(ilosc) * @p2 from pozycje where dok_id = @p0 group by art_id " +
                            "on conflict (art_id, nr_magazynu) do update set stan_calkowity = magazyn_artykul.stan_calkowity + excluded.stan_calkowity",
                            d["dok_id"], d["nr_magazynu"], rodzaj == "N" ? 1 : -1).ExecuteNonQuery();
                        Polaczenie.Polecenie(con, "update dokumenty set status = 'W', edycja_id = 0 where dok_id = @p0", d["dok_id"]).ExecuteNonQuery();
                    }
                    tr.Commit();
                    return dok.Rows.Count;
                }
            }
            catch (NpgsqlException)
            {
                return -1;
            }
        }
    }
}
