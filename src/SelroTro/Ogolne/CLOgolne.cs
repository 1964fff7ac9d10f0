using System;
using System.Linq;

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

        /// <summary>
        /// Czy ostatnia cyfra kodu jest jego cyfrą kontrolną. Kody EAN-8 i EAN-13 to same cyfry;
        /// kody programu MP i PBR to prefiks i co najmniej dwie cyfry, a cyfrę kontrolną liczy się
        /// jak w EAN z cyfr za prefiksem (np. MP12345670).
        /// </summary>
        public static bool PrzeliczSumeKontrolna(string kod)
        {
            string cyfry = kod.StartsWith("PBR") ? kod.Substring(3) : kod.StartsWith("MP") ? kod.Substring(2) : kod;
            if (cyfry == kod && cyfry.Length != 8 && cyfry.Length != 13)
                return false;
            if (cyfry.Length < 2 || cyfry.Any(c => c < '0' || c > '9'))
                return false;
            return CyfraKontrolna(cyfry.Substring(0, cyfry.Length - 1)) == cyfry[cyfry.Length - 1];
        }

        /// <summary>
        /// Cyfra kontrolna EAN: cyfry od prawej z wagami 3, 1, 3, ...; dopełnia sumę do
        /// wielokrotności 10.
        /// </summary>
        private static char CyfraKontrolna(string cyfry)
        {
            int suma = 0;
            for (int i = 0; i < cyfry.Length; i++)
                suma += (cyfry[cyfry.Length - 1 - i] - '0') * (i % 2 == 0 ? 3 : 1);
            return (char)('0' + (10 - suma % 10) % 10);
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
        OdNetto
    }
}
