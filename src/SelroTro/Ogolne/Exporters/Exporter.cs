using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ClosedXML.Excel;

namespace SelroTro.Ogolne.Exporters
{
    /// <summary>
    /// Zapis raportu do plików CSV i XLSX.
    /// </summary>
    public class Exporter : IExporter
    {
        /// <summary>
        /// Linie nagłówka, wiersz nazw kolumn, wiersze (ToString) i linie podsumowania; potem
        /// komunikat o zapisie.
        /// </summary>
        public void ExportToCsvWithConfirmingCommunicate(IEnumerable<IExportToCsvModel> data, string fileName, List<string> header, List<string> summary)
        {
            List<IExportToCsvModel> wiersze = data.ToList();
            // W stronie kodowej systemu, jak inne pliki CSV modułu.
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
        /// Arkusz sheetName: linie nagłówka w kolumnie A, wiersz nazw kolumn, wiersze i linie
        /// podsumowania; potem komunikat o zapisie.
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
        /// Wartości w kolejnych komórkach wiersza: liczby jako liczby, teksty zawsze jako tekst.
        /// </summary>
        internal static void Wiersz<T>(IXLWorksheet ws, int nr, IEnumerable<T> wartosci)
        {
            int kolumna = 1;
            foreach (T w in wartosci)
                ws.Cell(nr, kolumna++).SetValue<object>(w);
        }
    }
}
