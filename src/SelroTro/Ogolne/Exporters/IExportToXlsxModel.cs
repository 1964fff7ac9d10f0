using System.Collections.Generic;

namespace SelroTro.Ogolne.Exporters
{
    /// <summary>
    /// A row for an XLSX workbook: the column headers and the cell values.
    /// </summary>
    public interface IExportToXlsxModel
    {
        IEnumerable<string> GetHeadersToExportToXlsx();

        IEnumerable<object> GetRowObjectsToExportToXlsx();
    }
}
