using System;

namespace SelroTro.ObiektyDanych.DanePodmiotuGosp
{
    /// <summary>
    /// Dane firmy: nazwa, NIP i adres.
    /// </summary>
    public class DanePodmiotuGospodarczego
    {
        public DanePodstawowe DanePodstawowe { get; set; } = new DanePodstawowe();

        public Adres Adres { get; set; } = new Adres();

        public DanePodmiotuGospodarczego ZwrocDaneOPodmiocieGosp()
        {
            throw new NotImplementedException("issue 11");
        }
    }

    /// <summary>
    /// Nazwa i NIP firmy.
    /// </summary>
    public class DanePodstawowe
    {
        public string Nazwa { get; set; }

        public string Nip { get; set; }
    }

    /// <summary>
    /// Adres firmy.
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
