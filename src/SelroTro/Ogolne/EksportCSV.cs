using System;
using System.Collections.Generic;

namespace SelroTro.Ogolne
{
    /// <summary>
    /// Rows collected for a CSV export: NowyWiersz starts a row and this["Kolumna"] = value fills
    /// a cell of it. The columns keep the order in which they were first used. CLEksport writes
    /// the rows to a file.
    /// </summary>
    public class EksportCSV
    {
        private readonly List<string> kolumny = new List<string>();
        private readonly List<Dictionary<string, string>> wiersze = new List<Dictionary<string, string>>();

        public void NowyWiersz()
        {
            wiersze.Add(new Dictionary<string, string>());
        }

        /// <summary>
        /// Cell of the current row. A value set before the first NowyWiersz starts a row.
        /// </summary>
        public string this[string kolumna]
        {
            set
            {
                if (!kolumny.Contains(kolumna))
                {
                    kolumny.Add(kolumna);
                }
                if (wiersze.Count == 0)
                {
                    NowyWiersz();
                }
                wiersze[wiersze.Count - 1][kolumna] = value ?? "";
            }
        }

        internal List<string> Kolumny
        {
            get { return kolumny; }
        }

        internal List<Dictionary<string, string>> Wiersze
        {
            get { return wiersze; }
        }
    }
}
