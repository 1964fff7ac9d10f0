using System;
using System.Collections.Generic;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// An article with its stock data in the warehouses.
    /// </summary>
    public class CLArtykul
    {
        public enum Tryb
        {
            SrodkoweDaneMagazynowe
        }

        public CLArtykul()
        {
        }

        /// <summary>
        /// The article read from the database: prefix, index, name.
        /// </summary>
        public CLArtykul(int art_id)
        {
            System.Data.DataRow dr = SelroTro.Zwrotnica.Polaczenie.Tabela("select prefiks, indeks, nazwa from artykuly where art_id = @p0", art_id).Rows[0];
            Art_id = art_id;
            Prefiks = dr["prefiks"].ToString();
            Indeks = dr["indeks"].ToString();
            Nazwa = dr["nazwa"].ToString();
            PrefiksIndeks = Prefiks + Indeks;
        }

        public string Prefiks { get; set; }

        public string Nazwa { get; set; }

        public int Art_id { get; set; }

        public int NrMagazynu { get; set; }

        public string Indeks { get; set; }

        public string PrefiksIndeks { get; set; }

        public int NrWalutyCenyDetalicznej { get; set; }

        public Dictionary<int, CLDaneMagazynowe> Magazyny { get; set; } = new Dictionary<int, CLDaneMagazynowe>();

        /// <summary>
        /// Retail price in the currency NrWalutyCenyDetalicznej (set by ZwrocArtykul with prices).
        /// </summary>
        public decimal CenaDetaliczna { get; set; }

        /// <summary>
        /// The article's first barcode; empty when it has none.
        /// </summary>
        public string KodKreskowy { get; set; } = "";

        /// <summary>
        /// The article with its barcode and, with z_cenami, also its retail price converted at the
        /// rate (price in the default currency / kurs).
        /// </summary>
        public static CLArtykul ZwrocArtykul(int art_id, int nr_magazynu, int nr_waluty, bool z_cenami, int kurs)
        {
            CLArtykul art = new CLArtykul(art_id);
            art.NrMagazynu = nr_magazynu;
            art.NrWalutyCenyDetalicznej = nr_waluty;
            if (z_cenami)
                art.CenaDetaliczna = (decimal)SelroTro.Zwrotnica.Polaczenie.Wartosc("select cena_detaliczna from artykuly where art_id = @p0", art_id) / kurs;
            art.KodKreskowy = (SelroTro.Zwrotnica.Polaczenie.Wartosc("select min(kod) from kody_kreskowe where art_id = @p0", art_id) ?? "").ToString();
            return art;
        }

        /// <summary>
        /// Gives the barcode to this article (a code held by another article moves to this one).
        /// </summary>
        public void DodajKodKreskowy(string kod_kreskowy)
        {
            SelroTro.Zwrotnica.Polaczenie.Wykonaj("insert into kody_kreskowe (kod, art_id) values (@p0, @p1) " +
                "on conflict (kod) do update set art_id = excluded.art_id", kod_kreskowy, Art_id);
        }

        /// <summary>
        /// Fills Magazyny: the article's data in each warehouse that has a stock row for it
        /// (location, zone, shelf, quantities).
        /// </summary>
        public void WypelnijDaneMagazynowe()
        {
            Magazyny.Clear();
            foreach (System.Data.DataRow dr in SelroTro.Zwrotnica.Polaczenie.Tabela("select m.*, g.nazwa as nazwa_magazynu from magazyn_artykul m " +
                "join magazyny g on g.nr_magazynu = m.nr_magazynu where m.art_id = @p0", Art_id).Rows)
            {
                Magazyny[(int)dr["nr_magazynu"]] = new CLDaneMagazynowe
                {
                    NrMagazynu = (int)dr["nr_magazynu"],
                    NazwaMagazynu = dr["nazwa_magazynu"].ToString(),
                    Lokalizacja = dr["lokalizacja"].ToString(),
                    Strefa = dr["strefa"].ToString(),
                    Regal = dr["lokalizacja_strefa"].ToString(),
                    StanCalkowity = (decimal)dr["stan_calkowity"],
                    StanWz = (decimal)dr["stan_wz"],
                    StanRezerwacji = (decimal)dr["stan_rezerwacji"]
                };
            }
        }
    }
}
