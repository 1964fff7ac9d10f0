namespace SelroTro.MotoDB.Reports.EndOfInvetoryYear.Models
{
    /// <summary>
    /// Wiersz raportu kończącego rok remanentowy: artykuł ze stanem, ceną netto i dostawą.
    /// </summary>
    public class KoniecRokuRemanentowego
    {
        public string Prefix { get; set; }

        public string Index { get; set; }

        public string Nazwa { get; set; }

        public decimal StanCalkowity { get; set; }

        public string JednostkaMiary { get; set; }

        public decimal CenaNetto { get; set; }

        public decimal WartoscNetto
        {
            get { return StanCalkowity * CenaNetto; }
        }

        public string StawkaVAT { get; set; }

        public string DostawcaKontrahent { get; set; }

        public string NumerPz { get; set; }
    }
}
