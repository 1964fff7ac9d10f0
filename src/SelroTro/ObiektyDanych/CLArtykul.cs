using System;
using System.Collections.Generic;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Artykuł z danymi magazynowymi w magazynach.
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
        /// Artykuł wczytany z bazy: prefiks, indeks, nazwa.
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

        public static CLArtykul ZwrocArtykul(int art_id, int nr_magazynu, int nr_waluty, bool z_cenami, int kurs)
        {
            throw new NotImplementedException("issue 5");
        }

        public void DodajKodKreskowy(string kod_kreskowy)
        {
            throw new NotImplementedException("issue 5");
        }

        /// <summary>
        /// Magazyny: dane artykułu w każdym magazynie, w którym ma stan (lokalizacja, strefa,
        /// regał, stany).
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
