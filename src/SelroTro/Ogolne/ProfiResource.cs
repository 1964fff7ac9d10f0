namespace SelroTro.Ogolne
{
    /// <summary>
    /// Common words of the program's buttons, labels and column headers.
    /// </summary>
    public static class ProfiResource
    {
        public static string Nazwa
        {
            get { return "Nazwa"; }
        }

        public static string Anuluj
        {
            get { return "Anuluj"; }
        }

        public static string Usun
        {
            get { return "Usuń"; }
        }

        public static string Uwagi
        {
            get { return "Uwagi"; }
        }

        public static string Zapisz
        {
            get { return "Zapisz"; }
        }
    }
}
