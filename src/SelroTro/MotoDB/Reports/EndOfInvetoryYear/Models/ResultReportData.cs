using System.Collections.Generic;

namespace SelroTro.MotoDB.Reports.EndOfInvetoryYear.Models
{
    /// <summary>
    /// The report's result: rows, and the header, summary and source lines.
    /// </summary>
    public class ResultReportData
    {
        public List<KoniecRokuRemanentowego> Data { get; set; }

        public List<string> Header { get; set; }

        public List<string> Summary { get; set; }

        public List<string> ReportCompanySource { get; set; }
    }
}
