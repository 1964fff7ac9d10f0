using System;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using SelroTro.Ogolne.Exporters;

namespace SelroTro.Ogolne
{
    public class CLExport
    {
        /// <summary>
        /// Asks where to save a CSV file. nazwaPliku is the name offered in the dialog;
        /// pytajONadpisanie makes the dialog ask before it lets an existing file be overwritten.
        /// Returns the chosen path, or "" when the user cancels.
        /// </summary>
        public string Export_SciezkaCSV(string nazwaPliku, bool pytajONadpisanie)
        {
            return Sciezka("Pliki CSV (*.csv)|*.csv", "csv", nazwaPliku, pytajONadpisanie);
        }

        /// <summary>
        /// Save dialog for a file of the given extension; the chosen path, or "" when cancelled.
        /// </summary>
        private static string Sciezka(string filtr, string rozszerzenie, string nazwaPliku, bool pytajONadpisanie)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = filtr;
                dialog.DefaultExt = rozszerzenie;
                dialog.AddExtension = true;
                dialog.RestoreDirectory = true;
                dialog.OverwritePrompt = pytajONadpisanie;
                dialog.FileName = nazwaPliku ?? "";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return "";
                }
                return dialog.FileName;
            }
        }

        /// <summary>
        /// Writes every table of the DataSets to its own worksheet of one workbook: the column
        /// names, then the rows. An empty nazwaPliku asks for the file with a save dialog;
        /// cancelling it writes nothing. The package writes only the XLSX format, so an "xls"
        /// rozszerzenie still gives an .xlsx workbook.
        /// </summary>
        public void ExportExcel(System.Data.DataSet[] dane, string nazwaPliku, bool pytajONadpisanie, string rozszerzenie)
        {
            if (string.IsNullOrEmpty(nazwaPliku))
            {
                nazwaPliku = Sciezka("Pliki Excel (*.xlsx)|*.xlsx", "xlsx", "", pytajONadpisanie);
                if (nazwaPliku == "")
                {
                    return;
                }
            }

            using (XLWorkbook wb = new XLWorkbook())
            {
                foreach (System.Data.DataSet ds in dane)
                {
                    foreach (System.Data.DataTable dt in ds.Tables)
                    {
                        IXLWorksheet ws = wb.Worksheets.Add(dt.TableName != "" ? dt.TableName : "Arkusz" + (wb.Worksheets.Count + 1));
                        Exporter.Wiersz(ws, 1, dt.Columns.Cast<System.Data.DataColumn>().Select(k => k.ColumnName));
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            Exporter.Wiersz(ws, i + 2, dt.Rows[i].ItemArray);
                        }
                    }
                }
                wb.SaveAs(nazwaPliku);
            }
            new CLKomunikaty().Informacja("Zapisano plik: " + nazwaPliku);
        }
    }
}
