using System;

namespace SelroTro.Ogolne
{
    /// <summary>
    /// Ustawienia i stan programu wspólne dla modułów: filia, waluta, drukarki, netto/brutto.
    /// Wypełniane przy starcie (Program).
    /// </summary>
    public static class CLOgolne
    {
        public static string NazwaAplikacji = "Remanent";

        public static int AktualnieWybranaFilia;

        public static int WalutaDomyslna = 1;

        /// <summary>
        /// true: wartości dokumentów pokazywane brutto, false: netto.
        /// </summary>
        public static bool NettoBrutto;

        /// <summary>
        /// Folder drukarki dokumentów (wydruk trafia tam jako plik).
        /// </summary>
        public static string Drukarka = "";

        /// <summary>
        /// Folder drukarki etykiet Zebra; pusty, gdy drukarki nie ustawiono.
        /// </summary>
        public static string Drukarka_Zebra = "";

        public static SposobPodsumowaniaDokumentu SposobPodsumowania = SposobPodsumowaniaDokumentu.OdNetto;

        public static string NazwaKomputera
        {
            get { return Environment.MachineName; }
        }

        public static bool PrzeliczSumeKontrolna(string kod)
        {
            throw new NotImplementedException("issue 5");
        }

        /// <summary>
        /// Stan wydruku dokumentu do listy: 'T' wydrukowany, inny - jeszcze nie.
        /// </summary>
        public static string ZwrocStatusWydrukowany(char stan, CLKomunikaty teksty)
        {
            return stan == 'T' ? "Wydrukowany" : "";
        }
    }

    public enum SposobPodsumowaniaDokumentu
    {
        OdNetto,
        OdBrutto
    }
}
