namespace SelroTro.MotoDB.Reports.EndOfInvetoryYear.Models
{
    /// <summary>
    /// A row of the year-end stocktake report: an article with its stock, net price and delivery.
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
