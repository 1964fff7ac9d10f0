/*
 * Loads a warehouse's commission inventory rows and exports a shown list of them to a
 * semicolon-separated file. ExportInventoryCommission shows a column picker and asks for a target
 * path. It then writes a header of the chosen column names, followed by one line per list item
 * built from the CommissionInventoryItem in that item's Tag. The nine constants serve both as the
 * picker's column names and as the keys that decide which values go into each row, so renaming one
 * changes both the header text and the row content.
 */
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne;
using SelroTro.Ogolne.Models.Inventory;
using SelroTro.Zwrotnica;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SelroTro.RemanentRynek.CommissionInventory
{
    public class CommissionInventoryPage : ICommissionInventoryPage
    {
        /// <summary>
        /// Created once per page in the constructor and used only by GetItems to load rows for a
        /// warehouse number.
        /// </summary>
        private readonly ZWRemanent _remService;
        private const string nr_magazynu = "NR MAGAZYNU";
        private const string lokalizacja = "LOKALIZACJA";
        private const string prefiks = "PREFIKS";
        private const string index = "INDEKS";
        private const string nazwa = "NAZWA";
        private const string stan_calkowity_lokalizacji = "STAN_CALKOWITY_LOKALIZACJI";
        private const string stan_stwierdzony = "STAN_STWIERDZONY";
        private const string roznica = "ROZNICA";
        private const string uzytkownik = "UZYTKOWNIK";

        public CommissionInventoryPage()
        {
            _remService = new ZWRemanent();
        }

        public List<CommissionInventoryItem> GetItems(int nrMagazynu)
        {
            return _remService.GetCommissionInventoryItems(nrMagazynu);
        }

        public void ExportInventoryCommission(ContainerListView tvArticles, int warehouseID, bool onlyDifferences)
        {
            FmWyborKolumnEksportCz fmWybor = new FmWyborKolumnEksportCz(CreateExportColumns());

            // Cancelling the column picker ends the export before any file is chosen.
            if (fmWybor.ShowDialog() == DialogResult.OK)
            {
                string file = CreateFileForExport();

                if (string.IsNullOrEmpty(file))
                    return;

                var lKolChecked = fmWybor.LColumnChecked;

                // The writer returned here stays open; the finally block below closes it after the
                // rows are written, even if writing a row throws.
                StreamWriter writer = CreateHeaderForExport(file, lKolChecked);

                // With onlyDifferences only the rows whose difference is not zero are written;
                // otherwise every row of the list.
                try
                {
                    AddItemsToFile(tvArticles.Items, writer, lKolChecked, warehouseID, onlyDifferences);
                }
                finally
                {
                    writer.Close();
                }
            }
        }

        private List<string> CreateExportColumns()
        {
            return new List<string>
            {
                nr_magazynu,
                lokalizacja,
                prefiks,
                index,
                nazwa,
                stan_calkowity_lokalizacji,
                stan_stwierdzony,
                roznica,
                uzytkownik
            };
        }

        private string CreateFileForExport()
        {
            return new CLExport().Export_SciezkaCSV("", true);
        }

        private StreamWriter CreateHeaderForExport(string file, List<string> lKolChecked)
        {
            // The false argument overwrites an existing file instead of appending, and text is
            // written in Encoding.Default.
            var header = new StreamWriter(file, false, Encoding.Default);

            string line = "";
            foreach (var item in lKolChecked)
            {
                // Names are written in the order the picker returned them, each followed by ';'.
                line += item + ";";
            }
            // Drops the trailing separator, so "A;B;" becomes "A;B". An empty column list leaves
            // an empty line.
            if (line != "")
                line = line.Substring(0, line.Length - 1);
            header.WriteLine(line);

            return header;
        }

        private void AddItemsToFile(ContainerListViewItemCollection items, StreamWriter sw, List<string> lColChecked, int warehouseID, bool onlyDifferences)
        {
            foreach (ContainerListViewItem item in items)
            {
                string line = "";
                // Row values come from each item's Tag object, not from the text shown in the
                // list.
                var row = (item.Tag as CommissionInventoryItem);
                if (onlyDifferences && row.InventoryDifference() == 0)
                    continue;

                AddItemToExportFile(lColChecked, ref line, row, warehouseID);

                // An item with no checked column builds an empty line and is skipped, unlike the
                // header, which still writes an empty line. Otherwise the trailing ';' is cut:
                // checked NAZWA and ROZNICA for an article named Bolt with difference 2 give
                // "Bolt;2;" and then "Bolt;2".
                if (line != "")
                {
                    line = line.Substring(0, line.Length - 1);
                    sw.WriteLine(line);
                }
            }
        }

        /// <summary>
        /// Appends one value plus ';' for each checked column, in the fixed order of the tests
        /// below; line is passed by ref so the caller receives the built text.
        /// </summary>
        private void AddItemToExportFile(List<string> lColChecked, ref string line, CommissionInventoryItem row, int warehouseID)
        {
            if (lColChecked.Contains(nr_magazynu))
            {
                line += warehouseID.ToString() + ";";
            }
            if (lColChecked.Contains(lokalizacja))
            {
                line += row.LocalisationName + ";";
            }
            if (lColChecked.Contains(prefiks))
            {
                line += row.Prefix + ";";
            }
            if (lColChecked.Contains(index))
            {
                // The index is written as ="..." so that a spreadsheet reads it as text, keeping
                // leading zeros for example.
                line += "=\"" + row.Index + "\";";
            }
            if (lColChecked.Contains(nazwa))
            {
                line += row.ArticleName + ";";
            }
            if (lColChecked.Contains(stan_calkowity_lokalizacji))
            {
                line += row.TotalInventory.ToString() + ";";
            }
            if (lColChecked.Contains(stan_stwierdzony))
            {
                line += row.ConfirmedInventory.ToString() + ";";
            }
            if (lColChecked.Contains(roznica))
            {
                line += row.InventoryDifference().ToString() + ";";
            }
            if (lColChecked.Contains(uzytkownik))
            {
                line += row.UserName + ";";
            }
        }
    }
}
