/*
 * Handles the UI events of a stocktaking form across its tabs. Partial-inventory actions such as
 * export, unlock and history windows each create a fresh page object and hand it the current
 * selection. Other handlers open the location status and report dialogs, or run a state report
 * behind a progress window. The commission tab builds its columns, loads items for the warehouse
 * in nr_magazynu from _commission, filters them by the current radio button and checkbox state,
 * and fills tvArtykulKomis. Any change to the filters or the warehouse reloads the whole list.
 */
using System;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.ModulBazowy;
using SelroTro.Ogolne;
using SelroTro.Reports;
using SelroTro.Zwrotnica;
using SelroTro.RemanentRynek.PartialInventory;
using SelroTro.RemanentRynek.PartialInventory.Enums;
using SelroTro.RemanentRynek.PartialInventory.Model;
using SelroTro.Ogolne.Models.Inventory;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace SelroTro.RemanentRynek
{
    /// <summary> Remanent </summary>
	public partial class FmRemanentRynek : FmModulBazowy
	{
        /// <summary>
        /// Every partial-inventory action stores a newly built object in partialInventoryPage
        /// before calling it, so no state carries over from an earlier action.
        /// </summary>
        private void ExportInvetoryPartial()
        {
            partialInventoryPage = CreateObjectPartialInvetoryPage();
            partialInventoryPage.ExportPartialInvetory();
        }

		/// <summary>
		/// The dialog's second argument is false on the pageRemCz tab and true on pageRemKom; on
		/// any other tab nothing opens.
		/// </summary>
		void btLokalizacje_Click(object sender, EventArgs e)
		{
			if (tabControl1.SelectedTab == pageRemCz)
			{
				FmStatusLokalizacji frm = new FmStatusLokalizacji(nr_magazynu,false);
				frm.ShowDialog();
			}
			if(tabControl1.SelectedTab == pageRemKom)
			{
				FmStatusLokalizacji frm = new FmStatusLokalizacji(nr_magazynu,true);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Takes the first selected item of tvArtykulCz, falls back to tvArtykulCzPlus when that is
		/// null, and copies the text of the INDEKS column.
		/// </summary>
		void cmiKopiujIndeksCz_Click(object sender, EventArgs e)
		{
			ContainerListViewItem ci = tvArtykulCz.SelectedItems[0];
			if (ci == null)
				ci = tvArtykulCzPlus.SelectedItems[0];


			Clipboard.SetText(ci.SubItems[(int)ArticlesColumnsOrder.INDEKS].Text);
		}

		/// <summary>
		/// Does nothing when tvArtykulCz has no selection or the user does not answer Yes to
		/// question 1901; the page object performs the unlock.
		/// </summary>
		void cmiOdblokujCz_Click(object sender, EventArgs e)
		{
			if (tvArtykulCz.SelectedItems.Count == 0)
				return;
			if (Teksty.Pytanie(1901) != DialogResult.Yes)
				return;

            partialInventoryPage = CreateObjectPartialInvetoryPage();
            partialInventoryPage.UnLockArticle();
		}

		/// <summary>
		/// Declining the confirmation returns before the progress window is created or shown.
		/// </summary>
		void tsbRaport_Click(object sender, EventArgs e)
		{
			
			if (Teksty.Pytanie(1903) != DialogResult.Yes)
                return;

			FmProgressMaly progress = new FmProgressMaly();

			try
			{
				// The progress window is shown while the report runs and closed when it is done.
				// When the report throws, it is closed and the exception is rethrown.
				progress.Pokaz();
				GenerujRaportStanow();
				progress.Zamknij();
			}
			catch (Exception ex)
			{
				progress.Zamknij();
				throw ex;
			}
		}

		void tsbRaportKonfiguracja_Click(object sender, EventArgs e)
		{
			FmRaportKonczacyRokRemanentowy frm = new FmRaportKonczacyRokRemanentowy();
			frm.ShowDialog();
		}

        /// <summary>
        /// The Tag is cast with as, so a Tag of another type reaches ShowExcessArticle as null.
        /// </summary>
        private void ShowHistoryExcessWindow(ContainerListViewItem lvi)
        {
            PartialInvetoryUI itemUi = lvi.Tag as PartialInvetoryUI;
            partialInventoryPage = CreateObjectPartialInvetoryPage();
            partialInventoryPage.ShowExcessArticle(itemUi);
        }
        /// <summary>
        /// Same as the excess variant, but opens the scan details of an article from the main list.
        /// </summary>
        private void ShowHistoryWindow(ContainerListViewItem lvi)
        {
            PartialInvetoryUI itemUi = lvi.Tag as PartialInvetoryUI;

            partialInventoryPage = CreateObjectPartialInvetoryPage();
            partialInventoryPage.ShowDetailsOfScanArticle(itemUi);
        }

        /// <summary>
        /// A tvArtykulCz selection takes priority and opens the scan history; only without it does
        /// a tvArtykulCzPlus selection open the excess history, and with neither an information
        /// message is shown.
        /// </summary>
        void btSzczegoly_Click(object sender, EventArgs e)
        {
            ContainerListViewItem lvi = tvArtykulCz.SelectedItems[0];
            if (lvi == null)
            {
                lvi = tvArtykulCzPlus.SelectedItems[0];
                if (lvi != null)
                {
                    ShowHistoryExcessWindow(lvi);
                    return;
                }

                Teksty.Informacja("Musisz zaznaczyć pozycje aby zobaczyć historię.");
                return;
            }

            if (lvi != null)
            {
                ShowHistoryWindow(lvi);
                return;
            }

            Teksty.Informacja("Musisz zaznaczyć pozycje aby zobaczyć historię.");
            return;
        }

        /// <summary>
        /// Column positions must match the SubItems indexes written by AddItemToList, with column 3
        /// as the hidden prefiks_indeks. Columns 5 to 7 sort as INT so quantities order
        /// numerically, for example 9 before 10 rather than after it.
        /// </summary>
        private void CreateTableForCommisionInventory()
        {
            tvArtykulKomis.Columns.Clear();
            tvArtykulKomis.Columns.Add(Teksty.ZwrocTekst(687), 150);
            tvArtykulKomis.Columns.Add(Teksty.ZwrocTekst(140), 80, ContentAlignment.MiddleCenter);
            tvArtykulKomis.Columns.Add(Teksty.ZwrocTekst(141), 150);
            tvArtykulKomis.Columns.Add("prefiks_indeks", 10).Visible = false;
            tvArtykulKomis.Columns.Add(ProfiResource.Nazwa, 220);
            tvArtykulKomis.Columns.Add("Stan lokalizacji", 120, ContentAlignment.MiddleCenter);
            tvArtykulKomis.Columns.Add(Teksty.ZwrocTekst(896), 120, ContentAlignment.MiddleCenter);
            tvArtykulKomis.Columns.Add(Teksty.ZwrocTekst(943), 120, ContentAlignment.MiddleCenter);
            tvArtykulKomis.Columns.Add(Teksty.ZwrocTekst(133), 240);

            tvArtykulKomis.Columns[0].SortDataType = SortDataType.STRING;
            tvArtykulKomis.Columns[1].SortDataType = SortDataType.STRING;
            tvArtykulKomis.Columns[2].SortDataType = SortDataType.STRING;
            tvArtykulKomis.Columns[3].SortDataType = SortDataType.STRING;
            tvArtykulKomis.Columns[4].SortDataType = SortDataType.STRING;
            tvArtykulKomis.Columns[5].SortDataType = SortDataType.INT;
            tvArtykulKomis.Columns[6].SortDataType = SortDataType.INT;
            tvArtykulKomis.Columns[7].SortDataType = SortDataType.INT;
        }

        /// <summary>
        /// Disables the document and editing actions and hides btSzczegoly for the commission tab.
        /// Export is enabled only when the list already has rows.
        /// </summary>
        private void GenerowanieZakladkiRemamentKomis(bool? remanentKomisu, ContainerListViewItem lvi, ContainerListViewItem lvidok, ObiektyDanych.CLDokumentBase objdok)
        {
            anNowyDokRem.Enabled = false;
            anImportPlusMin.Enabled = false;
            anUsunDokRem.Enabled = false;
            anArtykuly.Enabled = false;
            anZamknijPlusMinus.Enabled = false;
            anDrukuj.Enabled = false;
            anSnapshot.Enabled = false;
            anUsunSnapshot.Enabled = false;
            anImport.Enabled = false;
            anEdytuj.Enabled = false;
            anEksport.Enabled = false;
            anSkanowanie.Enabled = false;
            anPrzeniesRZ.Enabled = false;
            anFiltrujMig.Enabled = false;
            anNowyDokRem.Enabled = false;
            anPrzeksieguj.Enabled = false;
            btSzczegoly.Enabled = false;
            btSzczegoly.Visible = false;

            if (tvArtykulKomis.Items.Count > 0)
                anEksport.Enabled = true;

            // anZamknijRem is made visible only when the check returns true; false or null leaves
            // its visibility as it was.
            bool? rem_komis = new ZWRemanent().SprawdzCzyRemanentKomisu(nr_magazynu);
            if (rem_komis.HasValue && rem_komis.Value)
                anZamknijRem.Visible = true;
        }

        /// <summary>
        /// Each call re-queries _commission, so the list always reflects the current source data
        /// and filter controls.
        /// </summary>
        private void FillListWithArticlesCommission()
        {
            List<CommissionInventoryItem> itemsList;
            LoadCommissionArticlesData(out itemsList);
            FillCommissionList(itemsList, tvArtykulKomis);
        }
        /// <summary>
        /// The radio filters are exclusive: uncounted keeps items whose Date is null, and
        /// differences keeps items with a nonzero InventoryDifference. The non-zero checkbox
        /// applies on top of either, so an item with TotalInventory 0 and difference 2 is dropped
        /// when both differences and non-zero are selected.
        /// </summary>
        private void LoadCommissionArticlesData(out List<CommissionInventoryItem> itemsList)
        {
            itemsList = _commission.GetItems(nr_magazynu);
            if (rbTylkoNiepoliczoneKomis.Checked)
                itemsList = itemsList.Where(x => x.Date == null).ToList();
            else if (rbTylkoRozniceKomis.Checked)
                itemsList = itemsList.Where(x => x.InventoryDifference() != 0).ToList();
            if (cbTylkoNiezeroweKomis.Checked)
                itemsList = itemsList.Where(x => x.TotalInventory != 0).ToList();
        }

        /// <summary>
        /// BeginUpdate and EndUpdate suspend redrawing while rows are added. The method returns the
        /// last row added, or null for an empty list, and then selects the first visible item.
        /// </summary>
        private ContainerListViewItem FillCommissionList(List<CommissionInventoryItem> itemsList, ContainerListView list)
        {
            ContainerListViewItem returnObject = null;
            list.BeginUpdate();
            list.Items.Clear();
            foreach (CommissionInventoryItem it in itemsList)
            {
                ContainerListViewItem lvi = list.Items.Add("");
                AddItemToList(it, lvi);
                returnObject = lvi;
            }
            list.EndUpdate();
            list.SetItemSelected(list.FirstVisibleItem, true, true, true);
            return returnObject;
        }

        /// <summary>
        /// Column 3 is left unset, and Tag keeps the source row so that other handlers can read the
        /// item behind a list entry.
        /// </summary>
        private void AddItemToList(CommissionInventoryItem row, ContainerListViewItem lvi)
        {
            lvi.SubItems[0].Text = row.LocalisationName;
            lvi.SubItems[1].Text = row.Prefix;
            lvi.SubItems[2].Text = row.Index;
            lvi.SubItems[4].Text = row.ArticleName;
            lvi.SubItems[5].Text = row.TotalInventory.ToString();
            lvi.SubItems[6].Text = row.ConfirmedInventory.ToString();
            lvi.SubItems[7].Text = row.InventoryDifference().ToString();
            lvi.SubItems[8].Text = row.UserName;

            lvi.Tag = row;

        }

        private void ExportInventoryCommission()
        {
            // The export writes only the differences when the differences radio button is checked.
            _commission.ExportInventoryCommission(tvArtykulKomis, nr_magazynu, rbTylkoRozniceKomis.Checked);
        }

        /// <summary>
        /// Each filter handler rebuilds the whole list from the data source instead of filtering
        /// the rows already shown.
        /// </summary>
        private void rbWszystkieKomis_CheckedChanged(object sender, EventArgs e)
		{
			FillListWithArticlesCommission();
		}

		private void rbTylkoRozniceKomis_CheckedChanged(object sender, EventArgs e)
		{
			FillListWithArticlesCommission();
		}

		private void rbTylkoNiepoliczoneKomis_CheckedChanged(object sender, EventArgs e)
		{
			FillListWithArticlesCommission();
		}

		private void cbTylkoNiezeroweKomis_CheckedChanged(object sender, EventArgs e)
		{
			FillListWithArticlesCommission();
		}

		/// <summary>
		/// nr_magazynu must be set before the reload because LoadCommissionArticlesData reads it;
		/// the buttons are updated only after the list has been filled.
		/// </summary>
		private void cbMagazynKomis_SelectedIndexChanged(object sender, EventArgs e)
		{
			nr_magazynu = ((KeyValuePair<int, string>)cbMagazynKomis.SelectedItem).Key;
			FillListWithArticlesCommission();
			UstawPrzyciski();
		}

        /// <summary>
        /// Components are released only on an explicit Dispose, never from a finalizer, and the
        /// base class always runs afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
