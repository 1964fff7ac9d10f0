/*
 * A form that lets the user choose report columns, a price mode, an output format and an optional
 * branch and warehouse, then builds and saves a year-end inventory report. Two static lists,
 * _tempAvailable and _tempSelected, shadow the two list views. The add, remove and reorder buttons
 * change these lists first and then bring the views in line through UpdateContainer or
 * RefreshContainer. On generation, _tempSelected and the form's options are packed into an
 * InputEOIYReportData object and passed to a ReportService.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SelroTro.RemanentRynek.Abstract;
using SelroTro.Ogolne;
using SelroTro.RemanentRynek.Utilities;
using SelroTro.RemanentRynek.Services;
using SelroTro.RemanentRynek.Helpers;
using SelroTro.RemanentRynek.Validations;
using SelroTro.MotoDB.Reports.EndOfInvetoryYear.Models;
using SelroTro.Komponenty.TreeList;

namespace SelroTro.Reports
{
	public partial class FmRaportKonczacyRokRemanentowy : Form
	{
		IReportService report;
		private UIElementHandler _uiService;
		
		public CLKomunikaty Teksty;
		
		/// <summary>
		/// Static, so every instance shares them, but the constructor replaces both, so only the
		/// most recently opened form's lists are in effect.
		/// </summary>
		private static List<ContainerListViewItem> _tempAvailable;
		private static List<ContainerListViewItem> _tempSelected;

		public FmRaportKonczacyRokRemanentowy()
		{
			// Created before GenerateTables runs, because LoadAvailableColumns appends to
			// _tempAvailable.
			_tempAvailable = new List<ContainerListViewItem>();
			_tempSelected = new List<ContainerListViewItem>();
			_uiService = new UIElementHandler();
			
			InitializeComponent();

			GenerateTables();
			
			GetDataForUIElements();
		}

		private void GetDataForUIElements()
	    {
	        _uiService.SetDropdpownList(ddListBranch, ddListWarehouse);
			// Default choices: weighted average price and csv output.
			rbAveragePrice.Checked = true;
			rbCSV.Checked = true;
	    }

		private void btGenerate_Click(object sender, EventArgs e)
		{
			// With no columns selected, the user is told and nothing is generated.
			if(!_tempSelected.Any())
			{
				MessageBox.Show("Nie zaznaczono żadnej kolumny", "Informacja", MessageBoxButtons.OK);
				return;
			}
			
		    if(UserInputValidation.CheckUserInput(rbAveragePrice.Checked, rbPZPrice.Checked, rbXLSX.Checked, rbCSV.Checked, rbPDF.Checked))
		    {
		        FmProgressMaly fmProgress = new FmProgressMaly();
                fmProgress.Pokaz();
		        
		        // The finally block closes the progress window even if generation throws.
		        try
		        {
		            GenerateReport();
		        }
		        finally
		        {
		            fmProgress.Zamknij();
		        }
		    }
		}
		
		private void GenerateReport()
		{
	        int chosenWarehouseId = Utility.SetChosenWarehouse(cbWarehouse.Checked, Convert.ToString(ddListWarehouse.SelectedItem), _uiService);
            int chosenBranchId = Utility.SetChosenBranch(cbBranch.Checked, Convert.ToString(ddListBranch.SelectedItem) ,_uiService);
            string warehouseName = Utility.SetVariableNameIfChecked(cbWarehouse.Checked, Convert.ToString(ddListWarehouse.SelectedItem));
            string branchName = Utility.SetVariableNameIfChecked(cbBranch.Checked, Convert.ToString(ddListBranch.SelectedItem));
            
			// _tempSelected is passed both here and, through GetChosenColumns, to
			// report.SelectedColumns below.
			InputEOIYReportData reportData = Utility.GenerateMainReportDataObject(cbAddCompanyName.Checked, cbAddSummary.Checked, rbAveragePrice.Checked, rbPZPrice.Checked, rbCSV.Checked, rbXLSX.Checked, rbPDF.Checked, _tempSelected, chosenWarehouseId, chosenBranchId, warehouseName, branchName);

			report = new ReportService(reportData);
			report.GenerateReport();
			
			report.SelectedColumns = Utility.GetChosenColumns(_tempSelected);
			
			report.SaveReport(Utility.SavFormats(rbCSV.Checked, rbXLSX.Checked, rbPDF.Checked));
		}

		private void GenerateTables()
		{
			InitializeAvailableColumns(TreeViewAvailableColumns);
			
			// Both views get the same single column, so the selected list is laid out like the
			// available one.
			InitializeAvailableColumns(TreeViewSelectedColumns);
			
			LoadAvailableColumns();
		}

		private void InitializeAvailableColumns(ContainerListView source)
		{
			source.Columns.Clear();
			// One column, 250 wide, sorted as text.
			source.Columns.Add("Nazwa pola", 250, ContentAlignment.MiddleLeft).SortDataType = SortDataType.String;
		}

		private void LoadAvailableColumns()
		{
			var items = CreateAvailableColumns();
			TreeViewAvailableColumns.Items.AddRange(items);
			
			_tempAvailable.AddRange(items);
		}

		private ContainerListViewItem[] CreateAvailableColumns()
		{
			var items = new List<ContainerListViewItem>();
			// One item per value of the Columns enum; each item's text is the value's name.
			var enumNames = Enum.GetValues(typeof(Columns));

			foreach (var name in enumNames)
			{
				items.Add(new ContainerListViewItem(name.ToString()));
			}
			
			return items.ToArray();
		}

		/// <summary>
		/// Brings a view in line with its shadow list. With add false, every view item whose text
		/// has no match in tempSource is removed. Otherwise, or when nothing needs removing,
		/// tempSource goes to AddPositionToList if the counts differ.
		/// </summary>
		private void UpdateContainer(ContainerListView source, List<ContainerListViewItem> tempSource, bool add)
		{
			source.BeginUpdate();
			var positionToUpdate = new List<int>();
			
			foreach (ContainerListViewItem item in source.Items)
			{
				// SingleOrDefault gives null when no item has this text. Contains(null) is then
				// false, so the item is marked for removal. Two items with the same text would
				// make SingleOrDefault throw.
				if (!tempSource.Contains(tempSource.Where(w => w.Text == item.Text).SingleOrDefault()) && !add)
					positionToUpdate.Add(item.Lp);
			}

			if (positionToUpdate.Count > 0)
			{
				// Removing from the highest Lp down keeps the lower positions valid. For Lp 2 and
				// 5, index 4 goes first, then index 1.
				positionToUpdate = positionToUpdate.OrderByDescending(d => d).ToList();
				
				foreach (var item in positionToUpdate)
				{
					// Lp is taken as 1-based here, hence the minus one.
					source.Items.Remove(source.Items[item - 1]);
				}
			}
			else
			{
				if (source.Items.Count != tempSource.Count)
					CollectionsModification.AddPositionToList(ref source, tempSource);
			}

			source.Refresh();
			source.EndUpdate();
		}
		
		private void UpdateTempLists(List<ContainerListViewItem> tempSource, List <ContainerListViewItem> tempDestionation)
		{
			// The destination gets new items carrying only the text, not the source objects.
			tempSource.ForEach(f => { tempDestionation.Add(new ContainerListViewItem(f.Text)); });
			tempSource.Clear();
		}
		
		private void btDodajZalWszystkie_Click(object sender, EventArgs e)
		{
			UpdateTempLists(_tempAvailable, _tempSelected);
			// _tempAvailable is now empty, so every item is removed from the available view.
			UpdateContainer(TreeViewAvailableColumns, _tempAvailable, false);
            UpdateContainer(TreeViewSelectedColumns, _tempSelected, true);
		}

		private void btDodajZalezny_Click(object sender, EventArgs e)
		{
			if (TreeViewAvailableColumns.Items.Count == 0 || TreeViewAvailableColumns.SelectedItems.Count == 0)
				return;

			MoveItems(ref _tempAvailable, ref _tempSelected, TreeViewAvailableColumns.SelectedItems);

			UpdateContainer(TreeViewAvailableColumns, _tempAvailable, false);
			UpdateContainer(TreeViewSelectedColumns, _tempSelected, true);
		}

		private void btUsunZalezny_Click(object sender, EventArgs e)
		{
			if (TreeViewSelectedColumns.Items.Count == 0 || TreeViewSelectedColumns.SelectedItems.Count == 0)
				return;

			MoveItems(ref _tempSelected, ref _tempAvailable, TreeViewSelectedColumns.SelectedItems);

			UpdateContainer(TreeViewSelectedColumns, _tempSelected, false);
			UpdateContainer(TreeViewAvailableColumns, _tempAvailable, true);
		}

		private void MoveItems(ref List<ContainerListViewItem> tempSource, ref List<ContainerListViewItem> tempDestination, ContainerListViewSelectedItemCollection moved)
		{
			// Adds to the destination before removing from the source, both driven by the view's
			// current selection.
			CollectionsModification.AddPositionToList(ref tempDestination, moved);
			CollectionsModification.RemovePositionFromList(ref tempSource, moved);
		}
		
		private void btUsunZalWszystkie_Click(object sender, EventArgs e)
		{
			UpdateTempLists(_tempSelected, _tempAvailable);
			UpdateContainer(TreeViewAvailableColumns, _tempAvailable, true);
            UpdateContainer(TreeViewSelectedColumns, _tempSelected, false);
		}

		private void MoveItemUp(ContainerListViewItem it)
		{
			var index = _tempSelected.IndexOf(_tempSelected.Where(w => w.Text == it.Text).SingleOrDefault());
            // Example: for [A,B,C], moving C (index 2) inserts it at 1 to give [A,C,B,C], then
            // removes index 3 to give [A,C,B].
            _tempSelected.Insert(index - 1, _tempSelected[index]);
            _tempSelected.RemoveAt(index + 1);
		}

		private void MoveItemDown(ContainerListViewItem it)
		{
			var index = _tempSelected.IndexOf(_tempSelected.Where(w => w.Text == it.Text).SingleOrDefault());
            // Example: for [A,B,C], moving B (index 1) inserts it at 3 to give [A,B,C,B], then
            // removes index 1 to give [A,C,B].
            _tempSelected.Insert(index + 2, _tempSelected[index]);
            _tempSelected.RemoveAt(index);
		}

		private void btDoGory_Click(object sender, EventArgs e)
		{
			var index = -1;
			if (TreeViewSelectedColumns.SelectedItems.Count == 0) return;
			// Only the first selected item is moved.
			var it = TreeViewSelectedColumns.SelectedItems[0];
			if (it == TreeViewSelectedColumns.FirstVisibleItem) return;
			// For an item at Lp 3, index is 2, and Items[1] selected below is its new second
			// position.
			index = TreeViewSelectedColumns.SelectedItems[0].Lp - 1;
			MoveItemUp(it);
			RefreshContainer(TreeViewSelectedColumns, _tempSelected);
			TreeViewSelectedColumns.SetItemSelected(TreeViewSelectedColumns.Items[index - 1], true, true, true);
		}
		
		private void RefreshContainer(ContainerListView source, List<ContainerListViewItem> tempSource)
		{
			source.BeginUpdate();
			// Rebuilds the whole view from the list order, using new items.
			source.Items.Clear();
			
			foreach(var item in tempSource)
				source.Items.Add(new ContainerListViewItem(item.Text));
			
			source.Refresh();
			source.EndUpdate();
		}

		private void btWDol_Click(object sender, EventArgs e)
		{
			var index = -1;
			if (TreeViewSelectedColumns.SelectedItems.Count == 0) return;
			var it = TreeViewSelectedColumns.SelectedItems[0];
			if (it == TreeViewSelectedColumns.LastVisibleItem) return;
			// For an item at Lp 2, Items[2] is its new third position.
			index = TreeViewSelectedColumns.SelectedItems[0].Lp;
			MoveItemDown(it);
			RefreshContainer(TreeViewSelectedColumns, _tempSelected);
			TreeViewSelectedColumns.SetItemSelected(TreeViewSelectedColumns.Items[index], true, true, true);
		}

        private void cbBranch_CheckedChanged(object sender, EventArgs e)
        {
            // The dropdowns start disabled and follow their checkboxes.
            ddListBranch.Enabled = cbBranch.Checked;
        }

        private void cbWarehouse_CheckedChanged(object sender, EventArgs e)
        {
            ddListWarehouse.Enabled = cbWarehouse.Checked;
        }
    }
}
