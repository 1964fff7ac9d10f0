/*
 * Report contract: pick columns, build the report, then save it using caller-supplied options.
 */
using System.Collections.Generic;

namespace SelroTro.RemanentRynek.Abstract
{
    public interface IReportService
    {
        List<string> SelectedColumns { get; set; }

        void GenerateReport();

        void SaveReport(object options);
    }
}
