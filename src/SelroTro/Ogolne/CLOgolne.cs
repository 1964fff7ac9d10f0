using System;
using System.Linq;

namespace SelroTro.Ogolne
{
    /// <summary>
    /// Settings and state of the program shared by the modules: branch, currency, printers,
    /// net/gross. Program sets the branch, currency and printers at the start.
    /// </summary>
    public static class CLOgolne
    {
        public static string NazwaAplikacji = "Remanent";

        public static int AktualnieWybranaFilia;

        public static int WalutaDomyslna = 1;

        /// <summary>
        /// true: document values are shown gross, false: net.
        /// </summary>
        public static bool NettoBrutto;

        /// <summary>
        /// Folder of the document printer (a printout goes there as a file; empty: working folder).
        /// </summary>
        public static string Drukarka = "";

        /// <summary>
        /// Folder of the Zebra label printer; empty when no printer is set.
        /// </summary>
        public static string Drukarka_Zebra = "";

        public static SposobPodsumowaniaDokumentu SposobPodsumowania = SposobPodsumowaniaDokumentu.OdNetto;

        public static string NazwaKomputera
        {
            get { return Environment.MachineName; }
        }

        /// <summary>
        /// Whether the last digit of the code is its check digit. EAN-8 and EAN-13 codes are
        /// digits only; the program's MP and PBR codes are a prefix and at least two digits, and
        /// their check digit is computed as in EAN from the digits after the prefix (MP12345670).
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
        /// EAN check digit: the digits from the right weighted 3, 1, 3, ...; it tops the sum up to
        /// a multiple of 10.
        /// </summary>
        private static char CyfraKontrolna(string cyfry)
        {
            int suma = 0;
            for (int i = 0; i < cyfry.Length; i++)
                suma += (cyfry[cyfry.Length - 1 - i] - '0') * (i % 2 == 0 ? 3 : 1);
            return (char)('0' + (10 - suma % 10) % 10);
        }

        /// <summary>
        /// The document's print state for the list: 'T' printed, anything else not yet.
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
