using System.Collections.Generic;
using SelroTro.Raporty.Models;

namespace SelroTro.MotoDB.Reports.EndOfInvetoryYear.Models
{
    /// <summary>
    /// A request for the year-end stocktake report: source, price kind, format, columns.
    /// </summary>
    public class InputEOIYReportData
    {
        public int WarehouseId { get; set; }

        public int BranchId { get; set; }

        public string WarehouseName { get; set; }

        public string BranchAlias { get; set; }

        public AdditionalOptions AddOptions { get; set; }

        public ReportType RepType { get; set; }

        public SavingFormats SaveForm { get; set; }

        public List<Columns> Columns { get; set; }
    }
}
