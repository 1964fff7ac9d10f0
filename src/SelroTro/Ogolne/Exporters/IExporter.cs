using System.Collections.Generic;

namespace SelroTro.Ogolne.Exporters
{
    /// <summary>
    /// Writes rows to a CSV or XLSX file with a header and a summary, then says the file was saved.
    /// </summary>
    public interface IExporter
    {
        void ExportToCsvWithConfirmingCommunicate(IEnumerable<IExportToCsvModel> data, string fileName, List<string> header, List<string> summary);

        void ExportToXlsxWithConfirmingCommunicate(IEnumerable<IExportToXlsxModel> data, string fileName, string sheetName, List<string> header, List<string> summary);
    }
}
