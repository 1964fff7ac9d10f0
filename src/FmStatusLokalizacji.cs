/*
 * Shows the per-location status of a warehouse inventory count in a paged list. The user can
 * narrow the list to one status group with three radio buttons and by a substring of the location
 * name, and can export what is shown to an Excel file. Outside commission mode, a context menu can
 * clear a location's scans or revert its partial count. Data is fetched from ZWRemanent and passed
 * to LoadDataToTree, which keeps only the selected group in InventoryList and hands it to
 * UIElementHandler for display. The text filter works on that narrowed array alone. The commission
 * flag, fixed in the constructor, switches both the source query and the status codes matched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelroTro.RemanentRynek.Abstract;
using SelroTro.RemanentRynek.Services;
using SelroTro.MotoDB.Remanent.Services;
using SelroTro.MotoDB.Remanent.Abstract;
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne;
using SelroTro.ObiektyDanych.CLUzytkownik;
using SelroTro.Ogolne.Models.Inventory;
using SelroTro.Zwrotnica;

namespace SelroTro.RemanentRynek
{
    public class FmStatusLokalizacji : Form
    {
        /// <summary>
        /// Every refresh of tvLocalisation goes through this handler: it sets up columns and
        /// sorting and writes the rows.
        /// </summary>
        private readonly UIElementHandler _uiElementHandler;
        private readonly ILocalisationStatus _localisationService;
        private readonly IPartialInventoryLocalisationStatusHandler _partialInventoryLocalisationStatusHandler;
        /// <summary>
        /// Lista wszystkic obiektów należących do magazynu
        /// </summary>
        private InventoryLocalisationStatus[] InventoryList;
        /// <summary>
        /// Usługa udostępniajaca logike biznesową remanentu
        /// </summary>
        private readonly ZWRemanent _remService;
        /// <summary>
        /// Numer magazynu na którym pracuje użytkownik
        /// </summary>
        private int _nrMagazynu;
        /// <summary>
        /// Selects the commission queries in the constructor, ReloadData and
        /// rbWtoku_CheckedChanged, and the commission status codes in LoadDataToTree.
        /// </summary>
        private bool _commission;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip cmAction;
        private System.Windows.Forms.ToolStripMenuItem cmiClearSnapshot;
        private System.Windows.Forms.ToolStripMenuItem cmiClearScans;
        private ContainerListView tvLocalisation;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.TextBox tbFilter;
        private System.Windows.Forms.Label lbFiltr;
        private System.Windows.Forms.Button btnExportExcel;
        private System.Windows.Forms.RadioButton rbNiePoliczone;
        private System.Windows.Forms.RadioButton rbZakonczone;
        private System.Windows.Forms.RadioButton rbWtoku;
        private System.Windows.Forms.Button btZamknijZakonczone;

        /// <summary>
        /// The first load happens here, not through the radio handlers; the designer leaves rbWtoku
        /// checked, so the form opens on the in-progress group.
        /// </summary>
        public FmStatusLokalizacji(int nrMagazynu, bool commission = false)
        {
            InitializeComponent();
            _uiElementHandler = new UIElementHandler();
            _localisationService = new LocalisationStatusService(new PartialInventoryLocalisationStatusHandler(), new PartialInventoryLocalisationStatusHandler());
            // This separate handler instance is used only by the close-finished-locations button.
            _partialInventoryLocalisationStatusHandler = new PartialInventoryLocalisationStatusHandler();
            _remService = new ZWRemanent();
            _nrMagazynu = nrMagazynu;
            _commission = commission;

            // Commission mode hides btZamknijZakonczone and removes the context menu, so scans and
            // snapshots can only be cleared in normal mode.
            if (_commission == false)
            {
                //Ładujemy dane do kontrolki
                LoadDataToTree(tvLocalisation, _remService.GetWarehouseLocalisationsStatuses(_nrMagazynu));

                btZamknijZakonczone.Visible = true;
            }
            else
            {
                //Ładujemy dane do kontrolki
                LoadDataToTree(tvLocalisation, _remService.GetWarehouseCommissionLocalisationsStatuses(_nrMagazynu));

                //Usuwamy przycisk do usuwania lokalizacji zamknietych.
                btZamknijZakonczone.Visible = false;

                //Wyłączamy context menu
                tvLocalisation.ItemContextMenu = null;
            }
        }

        /// <summary>
        ///  Metoda służaca do ładowania danych do kontrolki wyswietlajacej status 
        /// </summary>
        /// <param name="clv">Kontrolka</param>
        /// <param name="inventoryList">lista obiektów typu InventoryLocalisationStatus</param>
        public void LoadDataToTree(ContainerListView clv, InventoryLocalisationStatus[] inventoryList)
        {

            // Columns and sort options are set up on every call; ReloadData and
            // rbWtoku_CheckedChanged clear tvLocalisation.Columns before calling.
            _uiElementHandler.SetColumns(clv);
            _uiElementHandler.SortColumnOption(clv);

            // One branch below replaces InventoryList with the checked group; the in-progress
            // group matches Status "A" in normal mode and "N" in commission mode.
            if (rbWtoku.Checked == true)
            {
                if (_commission == false)
                {
                    InventoryList = inventoryList.Where(w=>w.Status != null && w.Status == "A").ToArray();
                    
                }
                else
                {
                    InventoryList = inventoryList.Where(w=>w.Status != null && w.Status == "N").ToArray();
                    
                }

            }

            // Entries with no Status at all count as not counted; in normal mode "C" is also
            // treated as not counted.
            if (rbNiePoliczone.Checked == true)
            {
                if (_commission == false)
                {
                    InventoryList = inventoryList.Where(w => w.Status == null || w.Status == "C").ToArray();
                }
                else
                {
                    InventoryList = inventoryList.Where(w => w.Status == null).ToArray();
                }
            }

            // Normal mode treats both "O" and "F" as finished, commission mode only "T"; an entry
            // with any other code, e.g. "X", falls in no group and is never shown.
            if (rbZakonczone.Checked == true)
            {
                if (_commission == false)
                {
                    InventoryList = inventoryList.Where(w => (w.Status != null && (w.Status == "O" || w.Status == "F"))).ToArray();
                }
                else
                {
                    InventoryList = inventoryList.Where(w=>w.Status != null && w.Status == "T").ToArray();
                }
            }


                // InventoryList now holds only the selected group, so the text filter starts from
                // this subset.
                _uiElementHandler.AddDataToContainer(clv, InventoryList);
        }

        private void tbFilter_TextChanged(object sender, EventArgs e)
        {

            if (sender == null)
                return;

            // The match ignores case because both sides are upper-cased: typing "a1" finds
            // "A1-03". Only the current status group is searched, since InventoryList was already
            // narrowed by LoadDataToTree.
            var lookingValue = (sender as TextBox).Text.ToUpper();

            // Clearing the box restores the whole current group.
            if (string.IsNullOrEmpty(lookingValue) == true)
            {
                _uiElementHandler.AddDataToContainer(tvLocalisation, InventoryList);
            }
            else
            {
                var results = InventoryList.Where(w => w.LocalisationName.ToUpper().Contains(lookingValue)).ToArray();

                _uiElementHandler.AddDataToContainer(tvLocalisation, results);
            }

        }

        /// <summary>
        /// For a single selection the menu is rebuilt to offer only the action that fits the
        /// location's state. A location in any other state gets an empty menu. With zero or several
        /// items selected, the menu keeps whatever items it had.
        /// </summary>
        private void tvLocalisation_SelectedItemsChanged(object sender, EventArgs e)
        {
            if (tvLocalisation.SelectedItems.Count == 1)
            {
                cmAction.Items.Clear();
                var localisation = tvLocalisation.SelectedItems[0].Tag as InventoryLocalisationStatus;

                if (localisation != null)
                {
                    if (localisation.LocalisationStatus() == LocalisationStatus.Scanning)
                    {
                        cmAction.Items.AddRange(new ToolStripItem[] { cmiClearScans });
                    }
                    else if (localisation.LocalisationStatus() == LocalisationStatus.Pending)
                    {
                        cmAction.Items.AddRange(new ToolStripItem[] { cmiClearSnapshot });
                    }
                }
            }
        }

        private void cmiClearScans_Click(object sender, EventArgs e)
        {
            if (tvLocalisation.SelectedItems.Count == 1)
            {

                var localisation = tvLocalisation.SelectedItems[0].Tag as InventoryLocalisationStatus;

                if (localisation != null)
                {

                    // Scans are reset for the logged-in user's id and the selected location; the
                    // list is not refetched here.
                    _remService.ResetPartialRemanentScan(Uzytkownik.Uzyt_id, localisation.LocalisationId);
                    MessageBox.Show("Zeskanowane artykuły zostały usunięte", "Informacja", MessageBoxButtons.OK);
                }
            }
        }

        private void cmiClearSnapshot_Click(object sender, EventArgs e)
        {
            if (tvLocalisation.SelectedItems.Count == 1)
            {
                var localisation = tvLocalisation.SelectedItems[0].Tag as InventoryLocalisationStatus;

                if (localisation != null)
                {

                    _remService.RevertPartialInventoryProcess(localisation.LocalisationId);
                    MessageBox.Show("Remanent został wycofany", "Informacja", MessageBoxButtons.OK);
                    // The list is refetched so it shows the state after the revert.
                    ReloadData();
                }
            }
        }


        private void ReloadData()
        {
            // The full list is fetched for the current mode; LoadDataToTree then narrows
            // InventoryList to the checked group.
            InventoryList = _commission ? _remService.GetWarehouseCommissionLocalisationsStatuses(_nrMagazynu) : _remService.GetWarehouseLocalisationsStatuses(_nrMagazynu);
            tvLocalisation.Columns.Clear();
            LoadDataToTree(tvLocalisation, InventoryList);
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            // The export takes what the list view shows (header and cell texts), not
            // InventoryList.
            var dataSets = DaneDoEksportu();

            if (dataSets != null)
            {
                CLExport export = new CLExport();
                export.ExportExcel(dataSets.ToArray(), "", true, "xls");
            }
            else
            {
                MessageBox.Show("Brak danych do exportu", CLOgolne.NazwaAplikacji, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private List<DataSet> DaneDoEksportu()
        {
            DataTable dt = new DataTable();

            // Header text becomes the DataTable column name, and DataTable rejects two headers
            // with the same text.
            foreach (ContainerListViewColumnHeader column in tvLocalisation.Columns)
            {
                dt.Columns.Add(column.Text);
            }

            // Cells are taken by position, so each item's sub-item order must follow the column
            // order; every value is exported as a string.
            foreach (ContainerListViewItem item in tvLocalisation.Items)
            {
                var listaItemow = new List<string>();

                foreach (ContainerListViewSubItem subItem in item.SubItems)
                {
                    listaItemow.Add(subItem.Text);
                }

                dt.Rows.Add(listaItemow.ToArray());
            }

            var dataSet = new DataSet("Status lokalizacji");
            dataSet.Tables.Add(dt);

            return new List<DataSet>() { dataSet };
        }

        /// <summary>
        /// All three radio buttons share this handler. A switch fires CheckedChanged twice: once
        /// for the button losing its check and once for the one gaining it. The early return means
        /// the data is fetched only once per switch.
        /// </summary>
        private void rbWtoku_CheckedChanged(object sender, EventArgs e)
        {
            var radioButton = sender as RadioButton;

            if (radioButton.Checked == false)
                return;

            tvLocalisation.Columns.Clear();

            if (_commission == false)
            {
                InventoryList = _remService.GetWarehouseLocalisationsStatuses(_nrMagazynu);
            }
            else
            {
                InventoryList = _remService.GetWarehouseCommissionLocalisationsStatuses(_nrMagazynu);
            }
            LoadDataToTree(tvLocalisation, InventoryList);
        }

        private void btZamknijZakonczone_Click(object sender, EventArgs e)
        {
            // This method only asks for confirmation before handing off to the handler; the list
            // shown is not refreshed afterwards.
            if (MessageBox.Show("Czy na pewno zamknąć zakończone lokalizacje",CLOgolne.NazwaAplikacji,MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
            {
            _partialInventoryLocalisationStatusHandler.RemoveBFinisedLocalization();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The context menu starts with both items until tvLocalisation_SelectedItemsChanged
        /// replaces them. rbWtoku is checked before its CheckedChanged handler is attached, so that
        /// assignment triggers no load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmAction = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiClearSnapshot = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiClearScans = new System.Windows.Forms.ToolStripMenuItem();
            this.btClose = new System.Windows.Forms.Button();
            this.tbFilter = new System.Windows.Forms.TextBox();
            this.lbFiltr = new System.Windows.Forms.Label();
            this.btnExportExcel = new System.Windows.Forms.Button();
            this.rbNiePoliczone = new System.Windows.Forms.RadioButton();
            this.rbZakonczone = new System.Windows.Forms.RadioButton();
            this.rbWtoku = new System.Windows.Forms.RadioButton();
            this.btZamknijZakonczone = new System.Windows.Forms.Button();
            this.tvLocalisation = new ContainerListView();
            this.cmAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmAction
            // 
            this.cmAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiClearSnapshot,
            this.cmiClearScans});
            this.cmAction.Name = "cmAction";
            this.cmAction.Size = new System.Drawing.Size(220, 48);
            // 
            // cmiClearSnapshot
            // 
            this.cmiClearSnapshot.Name = "cmiClearSnapshot";
            this.cmiClearSnapshot.Size = new System.Drawing.Size(219, 22);
            this.cmiClearSnapshot.Text = "Usuń snapshot częściowy";
            this.cmiClearSnapshot.Click += new System.EventHandler(this.cmiClearSnapshot_Click);
            // 
            // cmiClearScans
            // 
            this.cmiClearScans.Name = "cmiClearScans";
            this.cmiClearScans.Size = new System.Drawing.Size(219, 22);
            this.cmiClearScans.Text = "Usuń zeskanowane artykuły";
            this.cmiClearScans.Click += new System.EventHandler(this.cmiClearScans_Click);
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.Location = new System.Drawing.Point(240, 476);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(96, 23);
            this.btClose.TabIndex = 6;
            this.btClose.Text = "Zamknij";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // tbFilter
            // 
            this.tbFilter.Location = new System.Drawing.Point(103, 56);
            this.tbFilter.Name = "tbFilter";
            this.tbFilter.Size = new System.Drawing.Size(233, 20);
            this.tbFilter.TabIndex = 7;
            this.tbFilter.TextChanged += new System.EventHandler(this.tbFilter_TextChanged);
            // 
            // lbFiltr
            // 
            this.lbFiltr.AutoSize = true;
            this.lbFiltr.Location = new System.Drawing.Point(15, 59);
            this.lbFiltr.Name = "lbFiltr";
            this.lbFiltr.Size = new System.Drawing.Size(71, 13);
            this.lbFiltr.TabIndex = 8;
            this.lbFiltr.Text = "Filtr lokalizacji";
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportExcel.Location = new System.Drawing.Point(12, 476);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(96, 23);
            this.btnExportExcel.TabIndex = 6;
            this.btnExportExcel.Text = "Eksportuj";
            this.btnExportExcel.UseVisualStyleBackColor = true;
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // rbNiePoliczone
            // 
            this.rbNiePoliczone.AutoSize = true;
            this.rbNiePoliczone.Location = new System.Drawing.Point(103, 86);
            this.rbNiePoliczone.Name = "rbNiePoliczone";
            this.rbNiePoliczone.Size = new System.Drawing.Size(113, 17);
            this.rbNiePoliczone.TabIndex = 11;
            this.rbNiePoliczone.Text = "Tylko niepoliczone";
            this.rbNiePoliczone.UseVisualStyleBackColor = true;
            this.rbNiePoliczone.CheckedChanged += new System.EventHandler(this.rbWtoku_CheckedChanged);
            // 
            // rbZakonczone
            // 
            this.rbZakonczone.AutoSize = true;
            this.rbZakonczone.Location = new System.Drawing.Point(227, 86);
            this.rbZakonczone.Name = "rbZakonczone";
            this.rbZakonczone.Size = new System.Drawing.Size(99, 17);
            this.rbZakonczone.TabIndex = 12;
            this.rbZakonczone.Text = "Tylko policzone";
            this.rbZakonczone.UseVisualStyleBackColor = true;
            this.rbZakonczone.CheckedChanged += new System.EventHandler(this.rbWtoku_CheckedChanged);
            // 
            // rbWtoku
            // 
            this.rbWtoku.AutoSize = true;
            this.rbWtoku.Checked = true;
            this.rbWtoku.Location = new System.Drawing.Point(15, 86);
            this.rbWtoku.Name = "rbWtoku";
            this.rbWtoku.Size = new System.Drawing.Size(60, 17);
            this.rbWtoku.TabIndex = 13;
            this.rbWtoku.TabStop = true;
            this.rbWtoku.Text = "W toku";
            this.rbWtoku.UseVisualStyleBackColor = true;
            this.rbWtoku.CheckedChanged += new System.EventHandler(this.rbWtoku_CheckedChanged);
            // 
            // btZamknijZakonczone
            // 
            this.btZamknijZakonczone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btZamknijZakonczone.Location = new System.Drawing.Point(162, 12);
            this.btZamknijZakonczone.Name = "btZamknijZakonczone";
            this.btZamknijZakonczone.Size = new System.Drawing.Size(174, 23);
            this.btZamknijZakonczone.TabIndex = 14;
            this.btZamknijZakonczone.Text = "Zamknij zakończone lokalizacje";
            this.btZamknijZakonczone.UseVisualStyleBackColor = true;
            this.btZamknijZakonczone.Click += new System.EventHandler(this.btZamknijZakonczone_Click);
            // 
            // tvLocalisation
            // 
            this.tvLocalisation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvLocalisation.BackColorAlternating = System.Drawing.Color.AliceBlue;
            this.tvLocalisation.DefaultItemHeight = 20;
            this.tvLocalisation.FilterStronicowanieObslugaWewnetrzna = false;
            this.tvLocalisation.FilterTextBox = null;
            this.tvLocalisation.GridLineColor = System.Drawing.Color.Silver;
            this.tvLocalisation.GridLines = SelroTro.Komponenty.TreeList.GridLines.Both;
            this.tvLocalisation.InactiveColors = false;
            this.tvLocalisation.ItemContextMenu = this.cmAction;
            this.tvLocalisation.Location = new System.Drawing.Point(12, 121);
            this.tvLocalisation.MultipleColumnSort = true;
            this.tvLocalisation.Name = "tvLocalisation";
            this.tvLocalisation.RozmiarStrony = 50;
            this.tvLocalisation.Size = new System.Drawing.Size(324, 349);
            this.tvLocalisation.Stronicowanie = true;
            this.tvLocalisation.TabIndex = 5;
            this.tvLocalisation.ToolTipNaCalejKolumnie = false;
            this.tvLocalisation.VScrollBarValue = 0;
            this.tvLocalisation.SelectedItemsChanged += new System.EventHandler(this.tvLocalisation_SelectedItemsChanged);
            // 
            // FmStatusLokalizacji
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(348, 511);
            this.Controls.Add(this.btZamknijZakonczone);
            this.Controls.Add(this.rbWtoku);
            this.Controls.Add(this.rbZakonczone);
            this.Controls.Add(this.rbNiePoliczone);
            this.Controls.Add(this.lbFiltr);
            this.Controls.Add(this.tbFilter);
            this.Controls.Add(this.btnExportExcel);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.tvLocalisation);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 400);
            this.Name = "FmStatusLokalizacji";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Status lokalizacji";
            this.cmAction.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
