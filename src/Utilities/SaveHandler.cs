/*
 * Holds one exported row. RawData is that row's values in the same order as SelectedColumns, and
 * the same column list serves as the header for both CSV and XLSX. Utility.PrepareSaveHandlerData
 * builds one instance per report line, each given the same column list.
 */
using System.Collections.Generic;
using System.Linq;
using SelroTro.Ogolne.Exporters;

namespace SelroTro.RemanentRynek.Utilities
{
    public class SaveHandler : IExportToCsvModel, IExportToXlsxModel
    {
        private readonly List<string> SelectedColumns;
        private readonly IEnumerable<object> RawData;
        
        public SaveHandler(IEnumerable<object> rawData, List<string> selectedColumns)
        {
            SelectedColumns = selectedColumns;
            RawData = rawData;
        }

        public string GetHeadersToExportToCsv()
        {
            // A null or empty column list gives an empty header.
            if (SelectedColumns == null || !SelectedColumns.Any()) return string.Empty;
            return string.Join(";", SelectedColumns);
        }

        public IEnumerable<string> GetHeadersToExportToXlsx()
        {
            return SelectedColumns;
        }

        public IEnumerable<object> GetRowObjectsToExportToXlsx()
        {
            if (RawData == null) return new List<object>();
            return RawData;
        }
        
        /// <summary>
        /// Joins the row values with semicolons, the same separator the CSV header uses.
        /// </summary>
        public override string ToString()
        {
            return string.Join(";", RawData);
        }
    }
}
