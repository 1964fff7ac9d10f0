/*
 * Builds a partial-inventory view for one warehouse. It compares stock recorded in a snapshot for
 * each location with the quantities actually scanned, shows the result in two list views and can
 * export it to a semicolon-separated file. Data flows from GetDataToTable, which loads snapshots
 * and summed scans, into MergeToListInOne, which joins them into UI rows. MergeAndGroupByList then
 * collapses duplicate pairs, and CheckIfSortNeeded filters the rows. AddArticlesToListView puts
 * rows with a snapshot into the first list and scan-only rows into the second. Detail dialogs lock
 * an article and location pair for the current user and release the lock afterwards, then reload
 * the view.
 */
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne;
using SelroTro.Ogolne.Models.Inventory;
using SelroTro.ObiektyDanych;
using SelroTro.RemanentRynek.PartialInventory.Enums;
using SelroTro.RemanentRynek.PartialInventory.ExtensionMethod;
using SelroTro.RemanentRynek.PartialInventory.Model;
using SelroTro.Zwrotnica;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SelroTro.RemanentRynek.PartialInventory
{
    public class PartialInventoryPage
    {
        /// <summary>
        /// Receives rows that have a snapshot quantity; Difference and found-quantity cells are
        /// coloured red or green.
        /// </summary>
        ContainerListView articklesListView;
        /// <summary>
        /// Receives rows that were scanned but have no snapshot entry; these have no total or
        /// difference column.
        /// </summary>
        ContainerListView articklesPlusListView;

        RadioButton rbDiffrences;
        RadioButton rbUnCountable;

        TextBox edFiltr;

        private int warehouse_ID;
        /// <summary>
        /// Copied from the model once in the constructor, so later changes to the model's option
        /// are not seen by this instance.
        /// </summary>
        private bool onlyNotZero = false;

        /// <summary>
        /// Holds the Mode value captured by DataPreparation; SetReloadPage branches on it, so a
        /// fill must have run before a reload.
        /// </summary>
        private int filtrMode;
        private List<PartialInvetoryUI> partialInvetoryUI;
        /// <summary>
        /// Both sets are overwritten by GetDataToTable on every fill and reload, and
        /// MergeToListInOne reads whatever they currently hold.
        /// </summary>
        private IEnumerable<InventoryPartial> snapShotItems;
        private IEnumerable<InventoryPartialScan> scanItems;
        private ZWRemanent _remService;

        /// <summary>
        /// Static, so it is shared by every page instance. It must be set before any fill, because
        /// every row is checked against it and Any on a null list throws ArgumentNullException.
        /// </summary>
        public static IList<int> SelectedWarehouseLocalisation { get; set; }

        public CLKomunikaty Text;

        /// <summary>
        /// Copies the controls and settings from the model. It only stores references, so the page
        /// writes straight into the form's own list views and reads the live radio-button state.
        /// </summary>
        public PartialInventoryPage(PartialInventoryModel partialInventoryModel)
        {
            onlyNotZero = partialInventoryModel.OnlyNotZero;
            articklesListView = partialInventoryModel.ArticklesListView;
            articklesPlusListView = partialInventoryModel.ArticklesPlusListView;

            rbDiffrences = partialInventoryModel.RbDiffrences;
            rbUnCountable = partialInventoryModel.RbUnCountable;
            warehouse_ID = partialInventoryModel.Warehouse_ID;
            edFiltr = partialInventoryModel.EdFiltr;

            _remService = new ZWRemanent();

            this.Text = new CLKomunikaty();
        }

        private int ReturnFiltrMode()
        {
            // The UnCountable check runs last, so if both buttons were checked UnCountable would
            // win over Diffrences; with neither checked the mode stays All.
            int filterMode = (int)Mode.All;
            if (rbDiffrences.Checked)
                filterMode = (int)Mode.Diffrences;
            if (rbUnCountable.Checked)
                filterMode = (int)Mode.UnCountable;

            return filterMode;
        }

        /// <summary>
        /// Must run before SetPage, because the filter mode is read only here; the public fill
        /// methods call the two in this order.
        /// </summary>
        private void DataPreparation()
        {
            partialInvetoryUI = new List<PartialInvetoryUI>();
            filtrMode = ReturnFiltrMode();
        }

        private void EndUpdating(ContainerListView containerListView)
        {
            containerListView.EndUpdate();
            // Selects the first visible item and scrolls the selection to the top, so after every
            // refill the view starts at the head of the list.
            containerListView.SetItemSelected(containerListView.FirstVisibleItem, true, true, true);
            containerListView.MoveSelectionTop();
        }

        private void EndUpdatingListView()
        {
            EndUpdating(articklesListView);
            EndUpdating(articklesPlusListView);
        }

        public void FillListArticlePartial()
        {
            DataPreparation();
            SetPage();
        }

        /// <summary>
        /// Metoda do dodawania elementy do kontrolki w pierwszej listawie/kontrolce idącej w dół
        /// </summary>
        /// <param name="row"></param>
        /// <param name="lvi"></param>
        private void AddValueToFirstColumn(PartialInvetoryUI row, ContainerListViewItem lvi)
        {
            // Location is written with ToString, so a null location would throw here rather than
            // leave the cell empty.
            lvi.SubItems[(int)ArticlesColumnsOrder.LOKALIZACJA].Text = row.Location.ToString();
            lvi.SubItems[(int)ArticlesColumnsOrder.PREFIKS].Text = row.Prefiks;
            lvi.SubItems[(int)ArticlesColumnsOrder.INDEKS].Text = row.Index;
            lvi.SubItems[(int)ArticlesColumnsOrder.PREFIKS_INDEKS].Text = row.PrefiksIndex;
            lvi.SubItems[(int)ArticlesColumnsOrder.NAZWA].Text = row.Nazwa;
            lvi.SubItems[(int)ArticlesColumnsOrder.STAN_CALKOWITY_LOKALIZACJI].Text = row.TotalStateLocation.ToString();
            lvi.SubItems[(int)ArticlesColumnsOrder.STAN_STWIERDZONY].Text = row.StateDetected.ToString();
            lvi.SubItems[(int)ArticlesColumnsOrder.ROZNICA].Text = row.Difference.ToString();
            lvi.SubItems[(int)ArticlesColumnsOrder.UZYTKOWNIK].Text = row.User;
            lvi.Tag = row;
        }

        /// <summary>
        /// Metoda do dodawania elementów do kontrolki w drugiej listawie/kontrolce idącej w górę
        /// </summary>
        /// <param name="row"></param>
        /// <param name="lvi"></param>
        private void AddValueToPlusColumn(PartialInvetoryUI row, ContainerListViewItem lvi)
        {

            // The callers pass only rows of the selected locations; any other row would stay in
            // the list with empty cells and no Tag.
            if (!SelectedWarehouseLocalisation.Any(a => a == row.LocationID))
                return;

            lvi.SubItems[(int)ArticlesColumnsOrderPlus.LOKALIZACJA].Text = row.Location.ToString();
            lvi.SubItems[(int)ArticlesColumnsOrderPlus.PREFIKS].Text = row.Prefiks;
            lvi.SubItems[(int)ArticlesColumnsOrderPlus.INDEKS].Text = row.Index;
            lvi.SubItems[(int)ArticlesColumnsOrderPlus.PREFIKS_INDEKS].Text = row.PrefiksIndex;
            lvi.SubItems[(int)ArticlesColumnsOrderPlus.NAZWA].Text = row.Nazwa;
            lvi.SubItems[(int)ArticlesColumnsOrderPlus.STAN_STWIERDZONY].Text = row.StateDetected.ToString();
            lvi.SubItems[(int)ArticlesColumnsOrderPlus.UZYTKOWNIK].Text = row.User;
            lvi.Tag = row;
        }

        /// <summary>
        /// Colours only the found-quantity and difference cells, using the first list's column
        /// positions.
        /// </summary>
        private void SetColorOfText(ContainerListViewItem lvi, Color color)
        {
            lvi.SubItems[(int)ArticlesColumnsOrder.STAN_STWIERDZONY].ForeColor = color;
            lvi.SubItems[(int)ArticlesColumnsOrder.ROZNICA].ForeColor = color;
        }

        private void ChangeCellColor(PartialInvetoryUI row, ContainerListViewItem lvi)        
        {
            // With a snapshot total of 5 and 5 found the cells turn green; with 3 found they turn
            // red. Rows reaching here always have a non-null total.
            if (row.TotalStateLocation != row.StateDetected)
                SetColorOfText(lvi, Color.Red);
            else
                SetColorOfText(lvi, Color.Green);
        }
        /// <summary>
        /// Ustaw czcionke dla komórek
        /// </summary>
        /// <param name="lvi"></param>
        private void SetCellsFont(ref ContainerListViewItem lvi)
        {
            // Resets the colour and style before ChangeCellColor or the Block check apply their
            // own, so an item starts from the list's default look.
            lvi.ForeColor = articklesListView.ForeColor;
            lvi.Font = new Font(lvi.Font, FontStyle.Regular);
        }
       
        /// <summary>
        /// Creates the item only when the reference is still null. add_insert true appends at the
        /// end and false inserts at position 0; firstList picks the target list.
        /// </summary>
        private void CreateFirstItem(ref ContainerListViewItem lvi, bool add_insert, bool firstList)
        {
            if (lvi == null)
            {
                if (add_insert)
                    lvi = firstList ? AddItemsToListView(articklesListView) : AddItemsToListView(articklesPlusListView);
                else
                    lvi = firstList ? InsertItemsToListView(articklesListView) : InsertItemsToListView(articklesPlusListView);
            }
        }      

        private ContainerListViewItem AddItemsToListView(ContainerListView listView)
        {
            return listView.Items.Add("");
        }

        private ContainerListViewItem InsertItemsToListView(ContainerListView listView)
        {
            return listView.Items.Insert(0, "");
        }
      
        /// <summary>
        /// Rows with no snapshot total go to the second list; all others go to the first. For
        /// scan-only rows lvi stays null and is returned as null; the only caller here ignores the
        /// result.
        /// </summary>
        private ContainerListViewItem AddArticleToList(PartialInvetoryUI row, bool zaznacz, bool add_insert, bool blockItem = false)
        {
            ContainerListViewItem lvi = null, lviPlus = null;
            if (row.TotalStateLocation == null)
            {
                CreateFirstItem(ref lviPlus, add_insert, false);
                SetCellsFont(ref lviPlus);
                AddValueToPlusColumn(row, lviPlus);
            }
            else
            {
                CreateFirstItem(ref lvi, add_insert, true);
                SetCellsFont(ref lvi);
                AddValueToFirstColumn(row, lvi);
                ChangeCellColor(row, lvi);              
            }
            // Block can be true only when a snapshot row exists (see MergeToListInOne), so lvi is
            // set whenever this branch runs.
            if (row.Block)
                lvi.ForeColor = Color.Blue;
            if (zaznacz)
                articklesListView.SetItemSelected(lvi, true, true, true);
            return lvi;
        }

        private void StartUpdating(ContainerListView containerListView)
        {
            // Only clears the items; EndUpdating later calls EndUpdate on the same list.
            containerListView.Items.Clear();
        }

        private void BeginAndClearContainerList()
        {
            StartUpdating(articklesListView);
            StartUpdating(articklesPlusListView);
        }

        /// <summary>
        /// Appends rows in the current order of partialInvetoryUI, skipping any whose location is
        /// not among the selected locations.
        /// </summary>
        private void AddArticlesToListView()
        {
            foreach (PartialInvetoryUI linia in partialInvetoryUI)
                if (SelectedWarehouseLocalisation.Any(a => a == linia.LocationID))
                    AddArticleToList(linia, false, true);
        }

        /// <summary>
        /// Both ref parameters receive the page's own fields, so this refreshes the stored snapshot
        /// and scan sets. Scans are fetched for the loaded snapshot list, then summed per article
        /// and location.
        /// </summary>
        private void GetDataToTable(ref IEnumerable<InventoryPartial> snapShotItems, ref IEnumerable<InventoryPartialScan> scanItems)
        {
            snapShotItems = _remService.GetAllPositionFromSnapShot(warehouse_ID, CLOgolne.AktualnieWybranaFilia, "");
            scanItems = _remService.GetPositions(snapShotItems.ToList());
            scanItems = GroupByTwoElementAndCountQuantity(scanItems);
        }


        /// <summary>
        /// Merges scan records per article and location: quantities are summed, Date takes the
        /// latest value and the other fields come from the first record in the group. Example:
        /// scans of 2 and 3 for one pair become one record with 5. The result is ordered by summed
        /// quantity, largest first.
        /// </summary>
        private List<InventoryPartialScan> GroupByTwoElementAndCountQuantity(IEnumerable<InventoryPartialScan> scanItems)
        {
            return scanItems.GroupBy(g => new { ArticleId = g.ArticleId, LocalisationId = g.LocalisationId }).
                Select(x => new InventoryPartialScan { Quantity = x.Sum(s => s.Quantity), ArticleId = x.FirstOrDefault().ArticleId, UserId = x.FirstOrDefault().UserId, LocalisationId = x.FirstOrDefault().LocalisationId, LocalisationName = x.FirstOrDefault().Name, Prefiks = x.FirstOrDefault().Prefiks, Index = x.FirstOrDefault().Index, ArticleName = x.FirstOrDefault().ArticleName, UserName = x.FirstOrDefault().UserName, Date = x.Max(s => s.Date) }).OrderByDescending(x => x.Quantity).ToList();
        }

        /// <summary>
        /// Keeps one row per location and article pair, taking the first row's values and
        /// recomputing Difference from them. A null TotalStateLocation gives a null Difference.
        /// Ordering by the nullable total, descending, puts rows with no snapshot total after all
        /// others.
        /// </summary>
        private List<PartialInvetoryUI> MergeAndGroupByList(List<PartialInvetoryUI> rows)
        {
            return rows.GroupBy(g => new { Lokalizacja = g.LocationID, ArticleID = g.ArticleID })
                      .Select(x => new PartialInvetoryUI
            {
                StateDetected = x.FirstOrDefault().StateDetected,
                ArticleID = x.FirstOrDefault().ArticleID,
                User = x.FirstOrDefault().User,
                LocationID = x.FirstOrDefault().LocationID,
                Location = x.FirstOrDefault().Location,
                Prefiks = x.FirstOrDefault().Prefiks,
                Index = x.FirstOrDefault().Index,
                Nazwa = x.FirstOrDefault().Nazwa,
                PrefiksIndex = x.FirstOrDefault().PrefiksIndex,
                TotalStateLocation = x.FirstOrDefault().TotalStateLocation,
                Difference = x.FirstOrDefault().StateDetected - x.FirstOrDefault().TotalStateLocation,
                Block = x.FirstOrDefault().Block,
                ChangeDate = x.FirstOrDefault().ChangeDate,
            }).OrderByDescending(x => x.TotalStateLocation).ToList();
        }

        private List<PartialInvetoryUI> MergeToListInOne()
        {
            // Joins scans and snapshots on article and location; the selector handles either side
            // being absent. Snapshot fields win when a snapshot exists, and scan-only rows get a
            // null total and null difference. Example: snapshot 5 and scan 3 give StateDetected 3
            // and Difference -2; snapshot 5 with no scan gives 0 and -5.
            return scanItems.FullOuterJoin(snapShotItems, ssp => new { ArticleId = ssp.ArticleId, LocalisationId = ssp.LocalisationId }, ssi => new { ArticleId = ssi.ArticleId, LocalisationId = ssi.LocalisationId }, (ssp, ssi) => new PartialInvetoryUI
            {
                Location = ssi == null ? ssp.LocalisationName : ssi.LocalisationName,
                LocationID = ssi == null ? ssp.LocalisationId : ssi.LocalisationId,
                Prefiks = ssi == null ? ssp.Prefiks : ssi.PrefRem,
                Index = ssi == null ? ssp.Index : ssi.IndexRem,
                PrefiksIndex = ssi == null ? ssp.Prefiks + ssp.Index : ssi.PrefRem + ssi.IndexRem,
                Nazwa = ssi == null ? ssp.ArticleName : ssi.NameRem,
                TotalStateLocation = ssi == null ? (decimal?)null : ssi.LocalisationQuantity,
                StateDetected = ssi == null ? ssp.Quantity : ssp != null ? ssp.Quantity : 0,
                Difference = ssi == null ? (decimal?)null : ssp == null ? 0 - ssi.LocalisationQuantity : ssp.Quantity - ssi.LocalisationQuantity,
                User = ssi == null ? ssp.UserName : ssi.UserName,
                ArticleID = ssi == null ? ssp.ArticleId : ssi.ArticleId,
                Block = (ssi == null || ssi.EditUser == 0) ? false : true,
                ChangeDate = ssp == null ? DateTime.MinValue : ssp.Date
            }).Distinct().ToList();
        }

        /// <summary>
        /// Narrows the rows according to the filter mode. Diffrences keeps rows whose Difference is
        /// not 0. UnCountable keeps rows whose ChangeDate is DateTime.MinValue, which
        /// MergeToListInOne sets only when there is no scan for the pair.
        /// </summary>
        private void CheckIfSortNeeded()
        {
            if (filtrMode == (int)Mode.Diffrences)
                partialInvetoryUI = partialInvetoryUI.Where(w => w.Difference != 0).ToList();
            else if (filtrMode == (int)Mode.UnCountable)
                partialInvetoryUI = partialInvetoryUI.Where(w => w.ChangeDate == DateTime.MinValue).ToList();
            // This is applied on top of the filter mode. It keeps the non-zero differences, positive
            // and negative; as in mode 2, rows with a null Difference pass too.
            if (onlyNotZero)
                partialInvetoryUI = partialInvetoryUI.Where(w => w.Difference != 0).ToList();
        }

        /// <summary>
        /// Runs the full pipeline: load, join, collapse pairs, filter, then refill both lists. When
        /// the filtered list is empty, both lists are still cleared, so the view never shows stale
        /// rows.
        /// </summary>
        private void SetPage()
        {
            GetDataToTable(ref snapShotItems, ref scanItems);
            partialInvetoryUI = MergeToListInOne();
            partialInvetoryUI = MergeAndGroupByList(partialInvetoryUI);
            CheckIfSortNeeded();
            if (partialInvetoryUI.Any())
            {
                BeginAndClearContainerList();
                AddArticlesToListView();
                EndUpdatingListView();
            }
            else
            {
                BeginAndClearContainerList();
                // Only the first list gets EndUpdate in this branch, and no selection is set.
                articklesListView.EndUpdate();
            }
        }

        public void SetReloadPage()
        {
            // filtrMode is set only by DataPreparation, so this assumes a full fill has already
            // run. In mode 1 the list is rebuilt from the join without per-pair grouping, but with
            // the not-zero option and the selected locations. Nothing is rebuilt when either the
            // snapshot or the scan set is empty.
            if (filtrMode == (int)Mode.All)
            {
                // An empty first list makes the reload a no-op in All mode, even if new data
                // exists on the server.
                if (articklesListView.Items.Count == 0)
                    return;
                GetDataToTable(ref snapShotItems, ref scanItems);
                BeginAndClearContainerList();
                if (snapShotItems.Any() && scanItems.Any())
                {
                    partialInvetoryUI = MergeToListInOne();
                    CheckIfSortNeeded();
                    AddArticlesToListView();
                }
                articklesListView.EndUpdate();
            }
            else
                SetPageFromSnapShots();
        }

        /// <summary>
        /// Runs a full fill that takes the radio buttons' current state again; both SetReloadPage
        /// outside All mode and ShowSummaryWindow go through here.
        /// </summary>
        public void SetPageFromSnapShots()
        {
            DataPreparation();
            SetPage();
        }

        private InventoryPartial BlockItemForEditing(PartialInvetoryUI row)
        {
            // Locks the pair for editing under the current user's id; the result is checked by
            // CheckNullableOfResultOfBlock before a dialog opens.
            return _remService.LockSnapShotForEditing(warehouse_ID, row.ArticleID,row.LocationID, CLUzytkownik.Uzytkownik.Uzyt_id);
        }

        /// <summary>
        /// Always returns true, so a shown warning counts as "the lock result was null" for
        /// CheckNullableOfResultOfBlock.
        /// </summary>
        private bool OpenInformationWindow(string text)
        {
            Text.Uwaga(text);
            return true;
        }

        /// <summary>
        /// Returns true and shows the warning text only when no lock object came back; a non-null
        /// result returns false and nothing is shown.
        /// </summary>
        private bool CheckNullableOfResultOfBlock(InventoryPartial block)
        {
            bool isNull = false;
            if (block == null)
                isNull = OpenInformationWindow(Text.ZwrocTekst(1894));
            return isNull;
        }

        private InventoryPartial BlokingItem(PartialInvetoryUI row)
        {
            return BlockItemForEditing(row);
        }

        /// <summary>
        /// Uses the first selected item of the first list; a Tag that is not a PartialInvetoryUI
        /// yields null.
        /// </summary>
        private PartialInvetoryUI CreateTagContainer()
        {
            if (articklesListView.SelectedItems[0] != null)
                return articklesListView.SelectedItems[0].Tag as PartialInvetoryUI;
            else
                return new PartialInvetoryUI();
        }
        
        /// <summary>
        /// Releases the lock on the server, then clears Block on the in-memory row so its blue
        /// marking goes away before the reload.
        /// </summary>
        private void ReleaseLock(int art_id, decimal locationID,  PartialInvetoryUI row)
        {
            _remService.ReleaseTheLock(art_id, locationID);
            row.Block = false;
        }

        /// <summary>
        /// These names double as the keys that AddItemToExportFile looks for in the checked list,
        /// so they must match exactly.
        /// </summary>
        private List<string> CreateExportColumns()
        {
            return new List<string>()
            {
            "NR MAGAZYNU",
            "LOKALIZACJA",
             "PREFIKS",
             "INDEKS",
             "NAZWA",
             "STAN_CALKOWITY_LOKALIZACJI",
             "STAN_STWIERDZONY",
             "ROZNICA",
             "UZYTKOWNIK",
            };
        }

        private string CreateFileForExport()
        {
           // An empty or null path from this dialog helper makes ExportPartialInvetory return
           // before any file is created.
           return new CLExport().Export_SciezkaCSV("", true);
        }

        private StreamWriter CreateHeaderForExport(string file, List<string> lKolChecked)
        {
            // Overwrites any existing file, since append is false. Encoding.Default is the
            // system's default code page on .NET Framework.
            StreamWriter sw = new StreamWriter(file, false, Encoding.Default);
            String line = "";
            foreach (string headline in lKolChecked)
                line += headline + ";";
            // This drops the trailing separator. With no column checked the line stays empty.
            if (line != "")
                line = line.Substring(0, line.Length - 1);
            sw.WriteLine(line);
            return sw;
        }

        /// <summary>
        /// The header is always written once a path is chosen. Item rows are added only while the
        /// Diffrences radio button is visible, so otherwise the file holds just the header.
        /// First-list rows come before second-list rows.
        /// </summary>
        public void ExportPartialInvetory()
        {
            FmWyborKolumnEksportCz formExport = new FmWyborKolumnEksportCz(CreateExportColumns());
            if (formExport.ShowDialog() == DialogResult.OK)
            {
                String file = CreateFileForExport();
                if (String.IsNullOrEmpty(file))
                    return;
                List<string> lKolChecked = formExport.LColumnChecked;
                StreamWriter sw = CreateHeaderForExport(file, lKolChecked);
                try
                {
                    if (rbDiffrences.Visible)
                    {
                        AddItemsToFile(articklesListView.Items, sw, lKolChecked);
                        AddItemsToFile(articklesPlusListView.Items, sw, lKolChecked);
                    }
                }
                finally
                {
                    // Closed also when writing throws, so the file is not left open.
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Writes one line per item in the collection's display order. An item with no checked
        /// columns produces an empty line, which is skipped instead of written.
        /// </summary>
        private void AddItemsToFile(ContainerListViewItemCollection items, StreamWriter sw, List<string> lColChecked)
        {
            foreach (ContainerListViewItem item in items)
            {
                string line = "";
                // Items without a PartialInvetoryUI Tag give a null row; the lists are filled only
                // with rows that have one.
                PartialInvetoryUI row = item.Tag as PartialInvetoryUI;
                AddItemToExportFile(lColChecked, ref line, row);
                if (line != "")
                {
                    line = line.Substring(0, line.Length - 1);
                    sw.WriteLine(line);
                }
            }
        }

        /// <summary>
        /// Fields follow the fixed order of the ifs below, and each one ends with a separator that
        /// AddItemsToFile trims. Null values such as a missing total concatenate as empty fields.
        /// INDEKS is written as ="..." so a spreadsheet keeps it as text.
        /// </summary>
        private void AddItemToExportFile(List<string> lColChecked, ref string line, PartialInvetoryUI row)
        {
            if (lColChecked.Contains("NR MAGAZYNU"))
                line += warehouse_ID + ";";
            if (lColChecked.Contains("LOKALIZACJA"))
                line += row.Location + ";";
            if (lColChecked.Contains("PREFIKS"))
                line += row.Prefiks + ";";
            if (lColChecked.Contains("INDEKS"))
                line += "=\"" + row.Index + "\";";
            if (lColChecked.Contains("NAZWA"))
                line += row.Nazwa + ";";
            if (lColChecked.Contains("STAN_CALKOWITY_LOKALIZACJI"))
                line += row.TotalStateLocation + ";";
            if (lColChecked.Contains("STAN_STWIERDZONY"))
                line += row.StateDetected + ";";
            if (lColChecked.Contains("ROZNICA"))
                line += row.Difference + ";";
            if (lColChecked.Contains("UZYTKOWNIK"))
                line += row.User + ";";
        }

        /// <summary>
        /// Releases the lock of the row selected in the first list and reloads the view, so the
        /// Block colour reflects the server state.
        /// </summary>
        public void UnLockArticle()
        {
            PartialInvetoryUI row = CreateTagContainer();
            ReleaseLock(row.ArticleID, row.LocationID, row);
            SetReloadPage();
        }

        /// <summary>
        /// Opens the scan details without taking a lock, unlike ShowDetailsOfScanArticle.
        /// </summary>
        public void ShowExcessArticle(PartialInvetoryUI row)
        {
            try
            {
                if (row == null)
                    return;             

                FmSkanDetaleRemCz skanDetale = new FmSkanDetaleRemCz(warehouse_ID, row);
                skanDetale.ShowDialog();
            }
            finally
            {
                // The view reloads even when row is null and the method returns early.
                SetReloadPage();
            }
        }

        /// <summary>
        /// Takes the lock before opening the dialog and stops with a warning if none is returned.
        /// The finally block releases the lock using the ids from the returned lock object and
        /// reloads the view, even if the dialog throws.
        /// </summary>
        public void ShowDetailsOfScanArticle(PartialInvetoryUI row)
        {
            InventoryPartial block = BlokingItem(row);
            if (CheckNullableOfResultOfBlock(block))
                return;
            try
            {
                FmSkanDetaleRemCz skanDetale = new FmSkanDetaleRemCz(warehouse_ID, row);
                skanDetale.ShowDialog();
            }
            finally
            {
                ReleaseLock(block.ArticleId, block.LocalisationId, row);
                SetReloadPage();
            }
        }

        /// <summary>
        /// Refreshes the data first, so the summary dialog receives the freshly loaded and filtered
        /// rows rather than those from the last fill.
        /// </summary>
        public void ShowSummaryWindow()
        {
            SetPageFromSnapShots();
            FmPodsumWyborCz fPodsumowyWybor = new FmPodsumWyborCz(warehouse_ID, partialInvetoryUI);
            fPodsumowyWybor.ShowDialog();
        }
    }
}
