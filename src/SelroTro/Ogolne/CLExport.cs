using System;
using System.Windows.Forms;

namespace SelroTro.Ogolne
{
    public class CLExport
    {
        /// <summary>
        /// Asks where to save a CSV file. nazwaPliku is the name offered in the dialog;
        /// pytajONadpisanie makes the dialog ask before an existing file is chosen. Returns the
        /// chosen path, or "" when the user cancels.
        /// </summary>
        public string Export_SciezkaCSV(string nazwaPliku, bool pytajONadpisanie)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Pliki CSV (*.csv)|*.csv";
                dialog.DefaultExt = "csv";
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

        public void ExportExcel(System.Data.DataSet[] dane, string nazwaPliku, bool pytajONadpisanie, string rozszerzenie)
        {
            throw new NotImplementedException("issue 9");
        }
    }
}
