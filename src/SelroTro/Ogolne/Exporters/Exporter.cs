using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ClosedXML.Excel;

namespace SelroTro.Ogolne.Exporters
{
    /// <summary>
    /// Writes a report to CSV and XLSX files.
    /// </summary>
    public class Exporter : IExporter
    {
        /// <summary>
        /// The header lines, a line of column names, the rows (ToString) and the summary lines;
        /// then a message that the file was saved.
        /// </summary>
        public void ExportToCsvWithConfirmingCommunicate(IEnumerable<IExportToCsvModel> data, string fileName, List<string> header, List<string> summary)
        {
            List<IExportToCsvModel> wiersze = data.ToList();
            // Written in the system's default code page, like the module's other CSV files.
            using (StreamWriter sw = new StreamWriter(fileName, false, Encoding.Default))
            {
                header.ForEach(sw.WriteLine);
                if (wiersze.Count > 0)
                    sw.WriteLine(wiersze[0].GetHeadersToExportToCsv());
                wiersze.ForEach(w => sw.WriteLine(w.ToString()));
                summary.ForEach(sw.WriteLine);
            }
            new CLKomunikaty().Informacja("Zapisano plik: " + fileName);
        }

        /// <summary>
        /// Sheet sheetName: the header lines in column A, a row of column names, the rows and the
        /// summary lines; then a message that the file was saved.
        /// </summary>
        public void ExportToXlsxWithConfirmingCommunicate(IEnumerable<IExportToXlsxModel> data, string fileName, string sheetName, List<string> header, List<string> summary)
        {
            List<IExportToXlsxModel> wiersze = data.ToList();
            using (XLWorkbook wb = new XLWorkbook())
            {
                IXLWorksheet ws = wb.Worksheets.Add(sheetName);
                int nr = 1;
                header.ForEach(linia => ws.Cell(nr++, 1).SetValue(linia));
                if (wiersze.Count > 0)
                    Wiersz(ws, nr++, wiersze[0].GetHeadersToExportToXlsx());
                wiersze.ForEach(w => Wiersz(ws, nr++, w.GetRowObjectsToExportToXlsx()));
                summary.ForEach(linia => ws.Cell(nr++, 1).SetValue(linia));
                ws.Columns().AdjustToContents();
                wb.SaveAs(fileName);
            }
            new CLKomunikaty().Informacja("Zapisano plik: " + fileName);
        }

        /// <summary>
        /// The values in the row's cells, left to right: numbers as numbers, texts always as text.
        /// </summary>
        internal static void Wiersz<T>(IXLWorksheet ws, int nr, IEnumerable<T> wartosci)
        {
            int kolumna = 1;
            foreach (T w in wartosci)
                ws.Cell(nr, kolumna++).SetValue<object>(w);
        }
    }
}
