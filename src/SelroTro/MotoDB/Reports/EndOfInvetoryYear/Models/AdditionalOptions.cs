namespace SelroTro.MotoDB.Reports.EndOfInvetoryYear.Models
{
    /// <summary>
    /// Report extras: a header with the company's data, a summary, source lines (branch, warehouse).
    /// </summary>
    public class AdditionalOptions
    {
        public bool Header { get; set; }

        public bool Summary { get; set; }

        public bool ReportCompanySource { get; set; }
    }
}
