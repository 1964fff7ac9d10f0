/*
 * Reads the company's name, NIP and address from the podmiot table. ZwrocDaneOPodmiocieGosp is an
 * instance method, but it fills and returns a new object and leaves the one it is called on
 * unchanged.
 */
using System.Data;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych.DanePodmiotuGosp
{
    /// <summary>
    /// The company's data: name, NIP and address.
    /// </summary>
    public class DanePodmiotuGospodarczego
    {
        /// <summary>
        /// Created with the object, so callers never get a null part.
        /// </summary>
        public DanePodstawowe DanePodstawowe { get; set; } = new DanePodstawowe();

        public Adres Adres { get; set; } = new Adres();

        /// <summary>
        /// The company's data from the podmiot table.
        /// </summary>
        public DanePodmiotuGospodarczego ZwrocDaneOPodmiocieGosp()
        {
            DanePodmiotuGospodarczego dane = new DanePodmiotuGospodarczego();
            // Without an order, which row is taken when there are several is not fixed.
            DataTable dt = Polaczenie.Tabela("select nazwa, nip, ulica, nr_domu, nr_lokalu, kod, miasto from podmiot limit 1");
            // With no row, both parts exist but every string in them stays null.
            if (dt.Rows.Count == 0)
                return dane;
            DataRow r = dt.Rows[0];
            // A database null becomes an empty string here, not null.
            dane.DanePodstawowe.Nazwa = r["nazwa"].ToString();
            dane.DanePodstawowe.Nip = r["nip"].ToString();
            dane.Adres.Ulica = r["ulica"].ToString();
            dane.Adres.NrDomu = r["nr_domu"].ToString();
            dane.Adres.NumerLokalu = r["nr_lokalu"].ToString();
            dane.Adres.Kod = r["kod"].ToString();
            dane.Adres.Miasto = r["miasto"].ToString();
            return dane;
        }
    }

    /// <summary>
    /// The company's name and NIP.
    /// </summary>
    public class DanePodstawowe
    {
        public string Nazwa { get; set; }

        public string Nip { get; set; }
    }

    /// <summary>
    /// The company's address.
    /// </summary>
    public class Adres
    {
        public string Ulica { get; set; }

        public string NrDomu { get; set; }

        public string NumerLokalu { get; set; }

        public string Kod { get; set; }

        public string Miasto { get; set; }
    }
}
