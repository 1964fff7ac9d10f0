using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SelroTro.Ogolne
{
    public class CLEksport
    {
        /// <summary>
        /// Writes the rows to a CSV file: a header line with the column names, then one line a
        /// row, fields separated by ';'. An empty sciezka asks for the file with a save dialog;
        /// cancelling it writes nothing. pokazKomunikat tells the user where the file was saved.
        /// </summary>
        public void EksportujDoCSV(EksportCSV dane, string sciezka, bool pokazKomunikat)
        {
            if (string.IsNullOrEmpty(sciezka))
            {
                sciezka = new CLExport().Export_SciezkaCSV("", true);
                if (sciezka == "")
                {
                    return;
                }
            }

            // Written in the system's default code page, like the module's other CSV files.
            using (StreamWriter sw = new StreamWriter(sciezka, false, Encoding.Default))
            {
                sw.WriteLine(string.Join(";", dane.Kolumny));
                List<string> pola = new List<string>();

                foreach (Dictionary<string, string> wiersz in dane.Wiersze)
                {
                    pola.Clear();
                    foreach (string kolumna in dane.Kolumny)
                    {
                        string wartosc;
                        pola.Add(wiersz.TryGetValue(kolumna, out wartosc) ? wartosc : "");
                    }
                    sw.WriteLine(string.Join(";", pola));
                }
            }

            if (pokazKomunikat)
            {
                new CLKomunikaty().Informacja("Zapisano plik: " + sciezka);
            }
        }
    }
}
