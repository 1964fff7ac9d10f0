using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;
using SelroTro.Ogolne;
using SelroTro.Ogolne.Dto.Magazyn;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Stocktake: the PlusR and MinR documents.
    /// </summary>
    public partial class ZWRemanent
    {
        /// <summary>
        /// Returns the branch's stocktake documents of one kind ("N" PlusR, "Y" MinR) as 11 fields:
        /// id|number|linked number|date (ticks)|net|VAT|print state|remarks|status|edycja_id|znacznik.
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
        /// Creates an empty document in the warehouse (0: the branch's main one); returns its id, 0 on error.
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
        /// Closes a PlusR (0: every open one of the branch). The surplus enters stock as a delivery
        /// (a PZ with the document's number) at the item's price.
        /// </summary>
        public bool UtworzPzKRem(int dok_id, string numer, int uzyt_id)
        {
            return ZamknijDokumenty("N", dok_id, numer, uzyt_id) != -1;
        }

        /// <summary>
        /// Closes a MinR (0: every open one of the branch). The shortage leaves stock and the
        /// deliveries, oldest first. Returns the number of documents closed, -1 on an error.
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
        /// Posts a partial-stocktake document the same way a PlusR or MinR is closed.
        /// </summary>
        public void ClosePartialInventory(ClosePartialInventoryDTO dto)
        {
            ZamknijDokumenty(dto.DocumentType == GenerateDocumentType.Plus ? "N" : "Y", dto.DocumentId, dto.DocumentName, dto.UserId);
        }

        /// <summary>
        /// Adds "PREFIKS;INDEKS;RÓŻNICA" lines as items of a new document in the warehouse at the last
        /// purchase price; the quantity is the absolute difference. Returns the lines that failed.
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
        /// Adds an item for the article with this prefix and index, at the last purchase price in
        /// the document's warehouse; returns 0 when there is no such article.
        /// </summary>
        internal static int DodajPozycje(NpgsqlConnection con, int dok_id, string prefiks, string indeks, decimal ilosc)
        {
            return Polaczenie.Polecenie(con, "insert into pozycje (dok_id, art_id, ilosc, cena_netto, stawka_vat) " +
                "select d.dok_id, a.art_id, @p3, cena_ostatniej_pz(a.art_id, d.nr_magazynu), a.stawka_vat from artykuly a, dokumenty d " +
                "where d.dok_id = @p0 and a.prefiks = @p1::citext and a.indeks = @p2::citext", dok_id, prefiks, indeks, ilosc).ExecuteNonQuery();
        }

        /// <summary>
        /// Creates an open document of the branch in the warehouse (0: the branch's main one),
        /// numbered "PlusR/id/year" or "MinR/id/year"; returns its id.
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
        /// Sets the document's net and VAT totals from its items.
        /// </summary>
        internal static void PrzeliczDokument(NpgsqlConnection con, int dok_id)
        {
            Polaczenie.Polecenie(con, "update dokumenty set netto = coalesce((select sum(round(ilosc * cena_netto, 2)) from pozycje where dok_id = @p0), 0), " +
                "vat = coalesce((select sum(round(ilosc * cena_netto * stawka_vat / 100, 2)) from pozycje where dok_id = @p0), 0) where dok_id = @p0", dok_id).ExecuteNonQuery();
        }

        /// <summary>
        /// Closes (status W) open documents of the kind: one (dok_id), or every open non-consignment
        /// one of the branch (0), skipping those others are editing. A PlusR takes its items into
        /// stock as a delivery with PZ number numer (empty: the document's number); a MinR takes
        /// them off stock and off the deliveries, oldest first. Returns the number closed, or -1 on
        /// an error or when the given document cannot be closed.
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
