namespace SelroTro.MotoDB.Reports.EndOfInvetoryYear.Models
{
    /// <summary>
    /// Dodatki raportu: nagłówek z danymi firmy, podsumowanie, linie źródła (filia, magazyn).
    /// </summary>
    public class AdditionalOptions
    {
        public bool Header { get; set; }

        public bool Summary { get; set; }

        public bool ReportCompanySource { get; set; }
    }
}
