using System;
using System.Collections.Generic;

namespace SelroTro.Ogolne.Exporters
{
    /// <summary>
    /// Zapis raportu do plików CSV i XLSX.
    /// </summary>
    public class Exporter : IExporter
    {
        public void ExportToCsvWithConfirmingCommunicate(IEnumerable<IExportToCsvModel> data, string fileName, List<string> header, List<string> summary)
        {
            throw new NotImplementedException("issue 11");
        }

        public void ExportToXlsxWithConfirmingCommunicate(IEnumerable<IExportToXlsxModel> data, string fileName, string sheetName, List<string> header, List<string> summary)
        {
            throw new NotImplementedException("issue 11");
        }
    }
}
