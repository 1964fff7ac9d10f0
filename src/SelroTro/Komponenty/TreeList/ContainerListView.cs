using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SelroTro.Komponenty.TreeList
{
    /// <summary>
    /// Multi-column list with its own rows (Items), multi-column sort, a text filter and paging
    /// by keys. The rows are drawn by an inner ListView in virtual mode, which only asks for the
    /// rows on screen; the ListView is brought up to date at EndUpdate, Refresh, on a selection
    /// or scroll request, and shortly after rows are added or removed outside
    /// BeginUpdate/EndUpdate.
    /// </summary>
    public class ContainerListView : UserControl
    {
        private const int WM_KEYDOWN = 0x0100;

        private readonly Lista lista;
        private readonly ContainerListViewColumnHeaderCollection columns;
        private readonly ContainerListViewItemCollection items;
        private readonly ContainerListViewSelectedItemCollection selectedItems;
        private readonly List<ContainerListViewColumnHeader> sortKolumny = new List<ContainerListViewColumnHeader>();
        private readonly List<ContainerListViewItem> zaznaczone = new List<ContainerListViewItem>();

        // The rows the filter lets through; without a filter the shown rows are items.Lista itself.
        private List<ContainerListViewItem> widok = new List<ContainerListViewItem>();
        private bool widokNieaktualny;

        private int licznikAktualizacji;
        private bool synchronizacjaZaplanowana;
        private bool synchronizuje;
        private bool sprawdzenieZaplanowane;
        private Action przewiniecie;
        private int wersja;
        private int zadanyScroll;

        private FilterTextBox filterTextBox;
        private GridLines gridLines = GridLines.None;
        private Color backColorAlternating = Color.Empty;
        private int defaultItemHeight;

        public ContainerListView()
        {
            columns = new ContainerListViewColumnHeaderCollection(this);
            items = new ContainerListViewItemCollection(this);
            selectedItems = new ContainerListViewSelectedItemCollection(this);
            MultipleColumnSort = true;
            RozmiarStrony = 50;

            lista = new Lista(this);
            lista.Dock = DockStyle.Fill;
            lista.View = View.Details;
            lista.FullRowSelect = true;
            lista.HideSelection = false;
            lista.MultiSelect = false;
            lista.HeaderStyle = ColumnHeaderStyle.Clickable;
            lista.RetrieveVirtualItem += lista_RetrieveVirtualItem;
            lista.VirtualMode = true;
            lista.VirtualListSize = 0;
            lista.SelectedIndexChanged += lista_SelectedIndexChanged;
            lista.VirtualItemsSelectionRangeChanged += lista_SelectedIndexChanged;
            lista.ColumnClick += lista_ColumnClick;
            lista.ColumnWidthChanging += lista_ColumnWidthChanging;
            lista.KeyDown += lista_KeyDown;
            lista.KeyUp += lista_KeyUp;
            lista.KeyPress += lista_KeyPress;
            lista.DoubleClick += lista_DoubleClick;
            lista.MouseUp += lista_MouseUp;
            lista.HandleCreated += lista_HandleCreated;
            Controls.Add(lista);
        }

        #region Zdarzenia

        /// <summary>
        /// Raised when a row becomes selected or the selection moves to other rows, by the user or
        /// by SetItemSelected, ZaznaczItem and LocateSorted. Not raised when the selection only
        /// becomes empty (SelectedItems.Clear, removing rows); a click on empty space keeps the
        /// selection.
        /// </summary>
        public event EventHandler SelectedItemsChanged;

        /// <summary>
        /// Raised by a click on a column header. The list does not sort itself: the handler
        /// calls Sort.
        /// </summary>
        public event ContainerListViewEventHandler ColumnClick;

        /// <summary>
        /// Raised while Stronicowanie is on, when Down or PageDown is pressed on the last shown row,
        /// Up or PageUp on the first one, or Home or End anywhere. After the handler has loaded
        /// rows, Down/PageDown and Up/PageUp move the selection on to the next or previous row.
        /// </summary>
        public event StronaEventHandler ZmianaStrony;

        protected virtual void OnSelectedItemsChanged(EventArgs e)
        {
            if (SelectedItemsChanged != null)
            {
                SelectedItemsChanged(this, e);
            }
        }

        protected virtual void OnColumnClick(ContainerListViewEventArgs e)
        {
            if (ColumnClick != null)
            {
                ColumnClick(this, e);
            }
        }

        protected virtual void OnZmianaStrony(StronaEventArgs e)
        {
            if (ZmianaStrony != null)
            {
                ZmianaStrony(this, e);
            }
        }

        #endregion

        #region Właściwości

        public ContainerListViewColumnHeaderCollection Columns
        {
            get { return columns; }
        }

        public ContainerListViewItemCollection Items
        {
            get { return items; }
        }

        public ContainerListViewSelectedItemCollection SelectedItems
        {
            get { return selectedItems; }
        }

        /// <summary>
        /// The columns the rows are sorted by, first key first.
        /// </summary>
        public ContainerListViewColumnHeader[] SortColumns
        {
            get { return sortKolumny.ToArray(); }
        }

        /// <summary>
        /// First shown row, null when none is shown.
        /// </summary>
        public ContainerListViewItem FirstVisibleItem
        {
            get
            {
                List<ContainerListViewItem> w = Widok();
                return w.Count > 0 ? w[0] : null;
            }
        }

        /// <summary>
        /// Last shown row, null when none is shown.
        /// </summary>
        public ContainerListViewItem LastVisibleItem
        {
            get
            {
                List<ContainerListViewItem> w = Widok();
                return w.Count > 0 ? w[w.Count - 1] : null;
            }
        }

        /// <summary>
        /// Text box whose text filters the rows: only rows with that text in any cell (case
        /// ignored) are shown; an empty text shows all rows.
        /// </summary>
        public FilterTextBox FilterTextBox
        {
            get { return filterTextBox; }
            set
            {
                if (filterTextBox == value)
                {
                    return;
                }
                if (filterTextBox != null)
                {
                    filterTextBox.TextChanged -= filterTextBox_TextChanged;
                }
                filterTextBox = value;
                if (filterTextBox != null)
                {
                    filterTextBox.TextChanged += filterTextBox_TextChanged;
                }
                ZastosujFiltr();
            }
        }

        /// <summary>
        /// Turns on ZmianaStrony.
        /// </summary>
        public bool Stronicowanie { get; set; }

        /// <summary>
        /// Rows per page, kept for the forms that page the list.
        /// </summary>
        public int RozmiarStrony { get; set; }

        /// <summary>
        /// When false, Sort always starts a new sort, as if newSort were true.
        /// </summary>
        public bool MultipleColumnSort { get; set; }

        /// <summary>
        /// Scroll position: index of the shown row at the top.
        /// </summary>
        public int VScrollBarValue
        {
            get
            {
                if (licznikAktualizacji == 0 && lista.IsHandleCreated && przewiniecie == null)
                {
                    if (synchronizacjaZaplanowana)
                    {
                        Synchronizuj();
                    }
                    ListViewItem gorny = lista.TopItem;
                    return gorny == null ? 0 : gorny.Index;
                }
                return zadanyScroll;
            }
            set
            {
                zadanyScroll = value;
                int indeks = value;
                Przewin(delegate { UstawGorny(indeks); });
            }
        }

        public GridLines GridLines
        {
            get { return gridLines; }
            set
            {
                gridLines = value;
                lista.GridLines = value != GridLines.None;
            }
        }

        /// <summary>
        /// Background of every second row that has no background of its own; Empty or a
        /// transparent colour turns it off.
        /// </summary>
        public Color BackColorAlternating
        {
            get { return backColorAlternating; }
            set
            {
                backColorAlternating = value;
                OdswiezWiersze();
            }
        }

        /// <summary>
        /// Row height in pixels (0: the ListView's own height).
        /// </summary>
        public int DefaultItemHeight
        {
            get { return defaultItemHeight; }
            set
            {
                defaultItemHeight = value;
                ImageList stara = lista.SmallImageList;
                if (value > 0)
                {
                    ImageList obrazki = new ImageList();
                    obrazki.ImageSize = new Size(1, Math.Min(value, 256));
                    lista.SmallImageList = obrazki;
                }
                else
                {
                    lista.SmallImageList = null;
                }
                if (stara != null)
                {
                    stara.Dispose();
                }
            }
        }

        public bool AllowMultiSelect
        {
            get { return lista.MultiSelect; }
            set { lista.MultiSelect = value; }
        }

        public bool AllowColumnReorder
        {
            get { return lista.AllowColumnReorder; }
            set { lista.AllowColumnReorder = value; }
        }

        /// <summary>
        /// Menu shown on a right click over a row (the row is selected first).
        /// </summary>
        public ContextMenuStrip ItemContextMenu { get; set; }

        // Appearance settings the designers set; the inner ListView has no use for them.
        public Color GridLineColor { get; set; }
        public Color ColumnSortColor { get; set; }
        public bool InactiveColors { get; set; }
        public bool ToolTipNaCalejKolumnie { get; set; }
        public bool ScrollPoziomyKlawisz { get; set; }
        public bool FilterStronicowanieObslugaWewnetrzna { get; set; }

        #endregion

        #region Metody publiczne

        /// <summary>
        /// Stops bringing the ListView up to date until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            licznikAktualizacji++;
        }

        /// <summary>
        /// Ends a BeginUpdate; the last one brings the ListView up to date.
        /// </summary>
        public void EndUpdate()
        {
            licznikAktualizacji--;
            if (licznikAktualizacji == 0)
            {
                Synchronizuj();
            }
        }

        public override void Refresh()
        {
            if (licznikAktualizacji == 0)
            {
                Synchronizuj();
            }
            base.Refresh();
        }

        /// <summary>
        /// Focuses the inner list, which takes the keys.
        /// </summary>
        public new bool Focus()
        {
            return lista.Focus();
        }

        /// <summary>
        /// Selects or deselects a row. With odznaczPozostale the other rows are deselected (always
        /// so without AllowMultiSelect); with pokaz the row is scrolled into view. Selecting a row
        /// that is not shown (or null) does nothing.
        /// </summary>
        public void SetItemSelected(ContainerListViewItem item, bool zaznacz, bool odznaczPozostale, bool pokaz)
        {
            if (zaznacz && !Widok().Contains(item))
            {
                return;
            }
            bool zmiana = false;
            if (zaznacz)
            {
                if (odznaczPozostale || !AllowMultiSelect)
                {
                    foreach (ContainerListViewItem inny in zaznaczone)
                    {
                        if (inny != item)
                        {
                            inny.Zaznaczony = false;
                            zmiana = true;
                        }
                    }
                    zaznaczone.RemoveAll(e => e != item);
                }
                if (!item.Zaznaczony)
                {
                    item.Zaznaczony = true;
                    zaznaczone.Add(item);
                    zmiana = true;
                }
            }
            else if (item.Zaznaczony)
            {
                item.Zaznaczony = false;
                zaznaczone.Remove(item);
                zmiana = true;
            }

            if (pokaz)
            {
                Przewin(delegate { PokazElement(item); });
            }
            else if (licznikAktualizacji == 0)
            {
                Synchronizuj();
            }
            if (zmiana && zaznaczone.Count > 0)
            {
                OnSelectedItemsChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Scrolls so that the selected row is the top row (without a selection: to the top).
        /// </summary>
        public void MoveSelectionTop()
        {
            Przewin(delegate
            {
                int indeks = IndeksPierwszegoZaznaczonego();
                UstawGorny(indeks < 0 ? 0 : indeks);
            });
        }

        /// <summary>
        /// Scrolls so that the selected row is the bottom row (without a selection: to the end).
        /// </summary>
        public void MoveSelectionBottom()
        {
            Przewin(delegate
            {
                int ile = lista.VirtualListSize;
                if (ile == 0)
                {
                    return;
                }
                int indeks = IndeksPierwszegoZaznaczonego();
                lista.EnsureVisible(0);
                lista.EnsureVisible(indeks < 0 ? ile - 1 : indeks);
            });
        }

        /// <summary>
        /// Sorts the rows by a column. newSort starts a new sort on that column; otherwise the
        /// column becomes a further key (or changes its direction if it is one already). Each key
        /// compares by its column's SortDataType. Rows added later are not sorted in.
        /// </summary>
        public void Sort(int column, SortOrder order, bool newSort)
        {
            ContainerListViewColumnHeader kolumna = columns[column];
            if (newSort || !MultipleColumnSort)
            {
                foreach (ContainerListViewColumnHeader k in sortKolumny)
                {
                    k.Kierunek = SortOrder.None;
                }
                sortKolumny.Clear();
            }
            kolumna.Kierunek = order == SortOrder.Descending ? SortOrder.Descending : SortOrder.Ascending;
            if (!sortKolumny.Contains(kolumna))
            {
                sortKolumny.Add(kolumna);
            }

            if (items.Lista.Count < 2)
            {
                return;
            }
            // OrderBy keeps the order of equal rows.
            List<ContainerListViewItem> posortowane = items.Lista.OrderBy(e => e, Comparer<ContainerListViewItem>.Create(Porownaj)).ToList();
            items.Lista.Clear();
            items.Lista.AddRange(posortowane);
            widokNieaktualny = true;
            Przewin(delegate
            {
                int indeks = IndeksPierwszegoZaznaczonego();
                if (indeks >= 0)
                {
                    lista.EnsureVisible(indeks);
                }
            });
        }

        /// <summary>
        /// Finds the first shown row whose sort key starts with tekst (case ignored). The sort key
        /// is the text of the sort columns joined in key order (the first column when the list is
        /// not sorted), so when sorted by prefix, then index, it is prefix + index. With zaznacz
        /// the row is selected alone, with pokaz it is scrolled into view. True if one is found.
        /// </summary>
        public bool LocateSorted(string tekst, bool zaznacz, bool pokaz)
        {
            if (tekst == null)
            {
                tekst = "";
            }
            foreach (ContainerListViewItem element in Widok())
            {
                if (KluczSortowania(element).StartsWith(tekst, StringComparison.OrdinalIgnoreCase))
                {
                    if (zaznacz)
                    {
                        SetItemSelected(element, true, true, pokaz);
                    }
                    else if (pokaz)
                    {
                        Przewin(delegate { PokazElement(element); });
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Handles the paging keys (see ZmianaStrony) before the list moves its selection; the
        /// inner list makes the same check on its own key messages.
        /// </summary>
        public override bool PreProcessMessage(ref Message msg)
        {
            if (msg.Msg == WM_KEYDOWN && ObsluzKlawiszStronicowania((Keys)msg.WParam.ToInt32() & Keys.KeyCode))
            {
                return true;
            }
            return base.PreProcessMessage(ref msg);
        }

        #endregion

        #region Dla wierszy i kolumn

        internal int LiczbaZaznaczonych
        {
            get { return zaznaczone.Count; }
        }

        /// <summary>
        /// Selected rows in display order.
        /// </summary>
        internal List<ContainerListViewItem> Zaznaczone()
        {
            if (zaznaczone.Count < 2)
            {
                return new List<ContainerListViewItem>(zaznaczone);
            }
            List<ContainerListViewItem> wynik = new List<ContainerListViewItem>();
            foreach (ContainerListViewItem element in Widok())
            {
                if (element.Zaznaczony)
                {
                    wynik.Add(element);
                }
            }
            return wynik;
        }

        internal void OdznaczWszystkie()
        {
            if (zaznaczone.Count == 0)
            {
                return;
            }
            foreach (ContainerListViewItem element in zaznaczone)
            {
                element.Zaznaczony = false;
            }
            zaznaczone.Clear();
            if (licznikAktualizacji == 0)
            {
                Synchronizuj();
            }
        }

        internal void Odznacz(ContainerListViewItem element)
        {
            if (element.Zaznaczony)
            {
                element.Zaznaczony = false;
                zaznaczone.Remove(element);
            }
        }

        internal ContainerListViewItem NastepnyWidoczny(ContainerListViewItem element)
        {
            List<ContainerListViewItem> w = Widok();
            int indeks = w.IndexOf(element);
            if (indeks < 0 || indeks + 1 >= w.Count)
            {
                return null;
            }
            return w[indeks + 1];
        }

        /// <summary>
        /// Rows were added, inserted or removed.
        /// </summary>
        internal void ElementyZmienione()
        {
            widokNieaktualny = true;
            ZaplanujSynchronizacje();
        }

        /// <summary>
        /// A cell's text or a colour or font of a row changed.
        /// </summary>
        internal void ElementZmieniony(bool tekst)
        {
            if (tekst && TekstFiltra() != "")
            {
                widokNieaktualny = true;
                ZaplanujSynchronizacje();
            }
            else if (licznikAktualizacji == 0 && lista.IsHandleCreated)
            {
                lista.Invalidate();
            }
        }

        internal void KolumnaDodana(ContainerListViewColumnHeader kolumna)
        {
            lista.Columns.Add(kolumna.Naglowek);
            foreach (ContainerListViewItem element in items.Lista)
            {
                element.SubItems.Uzupelnij(columns.Count);
            }
            OdswiezWiersze();
        }

        internal void KolumnyWyczyszczone()
        {
            foreach (ContainerListViewColumnHeader k in sortKolumny)
            {
                k.Kierunek = SortOrder.None;
            }
            sortKolumny.Clear();
            lista.Columns.Clear();
            OdswiezWiersze();
        }

        #endregion

        #region Widok, synchronizacja z ListView

        private string TekstFiltra()
        {
            return filterTextBox == null ? "" : (filterTextBox.Text ?? "");
        }

        /// <summary>
        /// The shown rows in display order.
        /// </summary>
        private List<ContainerListViewItem> Widok()
        {
            string filtr = TekstFiltra();
            if (filtr == "")
            {
                widokNieaktualny = false;
                return items.Lista;
            }
            if (widokNieaktualny)
            {
                widokNieaktualny = false;
                widok = new List<ContainerListViewItem>();
                foreach (ContainerListViewItem element in items.Lista)
                {
                    if (PasujeDoFiltra(element, filtr))
                    {
                        widok.Add(element);
                    }
                }
                // Rows hidden by the filter cannot stay selected.
                for (int i = zaznaczone.Count - 1; i >= 0; i--)
                {
                    if (!PasujeDoFiltra(zaznaczone[i], filtr))
                    {
                        zaznaczone[i].Zaznaczony = false;
                        zaznaczone.RemoveAt(i);
                    }
                }
            }
            return widok;
        }

        private static bool PasujeDoFiltra(ContainerListViewItem element, string filtr)
        {
            foreach (ContainerListViewSubItem komorka in element.SubItems)
            {
                if (komorka.Text.IndexOf(filtr, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        private void filterTextBox_TextChanged(object sender, EventArgs e)
        {
            ZastosujFiltr();
        }

        /// <summary>
        /// Applies the filter text. If the selected row gets hidden, the first shown row is
        /// selected instead.
        /// </summary>
        private void ZastosujFiltr()
        {
            bool bylaZaznaczona = zaznaczone.Count > 0;
            widokNieaktualny = true;
            List<ContainerListViewItem> w = Widok();
            if (bylaZaznaczona && zaznaczone.Count == 0 && w.Count > 0)
            {
                SetItemSelected(w[0], true, true, true);
                return;
            }
            Przewin(delegate
            {
                int indeks = IndeksPierwszegoZaznaczonego();
                if (indeks >= 0)
                {
                    lista.EnsureVisible(indeks);
                }
            });
        }

        private void ZaplanujSynchronizacje()
        {
            if (licznikAktualizacji > 0 || synchronizacjaZaplanowana || !lista.IsHandleCreated)
            {
                return;
            }
            synchronizacjaZaplanowana = true;
            lista.BeginInvoke(new MethodInvoker(Synchronizuj));
        }

        /// <summary>
        /// Brings the ListView up to date: row count, selection, pending scroll.
        /// </summary>
        private void Synchronizuj()
        {
            synchronizacjaZaplanowana = false;
            if (licznikAktualizacji > 0 || lista.IsDisposed || !lista.IsHandleCreated)
            {
                return;
            }
            List<ContainerListViewItem> w = Widok();
            synchronizuje = true;
            try
            {
                if (lista.VirtualListSize != w.Count)
                {
                    lista.VirtualListSize = w.Count;
                }
                UstawZaznaczenieListy(w);
                lista.Invalidate();
                if (przewiniecie != null)
                {
                    Action akcja = przewiniecie;
                    przewiniecie = null;
                    if (w.Count > 0)
                    {
                        akcja();
                    }
                }
            }
            finally
            {
                synchronizuje = false;
            }
        }

        private void UstawZaznaczenieListy(List<ContainerListViewItem> w)
        {
            lista.SelectedIndices.Clear();
            int pierwszy = -1;
            foreach (ContainerListViewItem element in zaznaczone)
            {
                int indeks = w.IndexOf(element);
                if (indeks >= 0)
                {
                    lista.SelectedIndices.Add(indeks);
                    if (pierwszy < 0 || indeks < pierwszy)
                    {
                        pierwszy = indeks;
                    }
                }
            }
            if (pierwszy >= 0)
            {
                lista.FocusedItem = lista.Items[pierwszy];
            }
        }

        /// <summary>
        /// Keeps a scroll request (the last one wins) and carries it out now, unless inside
        /// BeginUpdate or before the list is shown.
        /// </summary>
        private void Przewin(Action akcja)
        {
            przewiniecie = akcja;
            if (licznikAktualizacji == 0)
            {
                Synchronizuj();
            }
        }

        private void PokazElement(ContainerListViewItem element)
        {
            int indeks = Widok().IndexOf(element);
            if (indeks >= 0)
            {
                lista.EnsureVisible(indeks);
            }
        }

        /// <summary>
        /// Scrolls so that the row at indeks is at the top (as far as the end of the list allows).
        /// </summary>
        private void UstawGorny(int indeks)
        {
            int ile = lista.VirtualListSize;
            if (ile == 0)
            {
                return;
            }
            if (indeks < 0)
            {
                indeks = 0;
            }
            if (indeks >= ile)
            {
                indeks = ile - 1;
            }
            lista.EnsureVisible(ile - 1);
            lista.EnsureVisible(indeks);
        }

        private int IndeksPierwszegoZaznaczonego()
        {
            List<ContainerListViewItem> zazn = Zaznaczone();
            return zazn.Count == 0 ? -1 : Widok().IndexOf(zazn[0]);
        }

        /// <summary>
        /// Every row must be built again (columns or colours of the list changed).
        /// </summary>
        private void OdswiezWiersze()
        {
            wersja++;
            if (licznikAktualizacji == 0 && lista.IsHandleCreated)
            {
                lista.Invalidate();
            }
        }

        private void lista_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            List<ContainerListViewItem> w = Widok();
            if (e.ItemIndex < 0 || e.ItemIndex >= w.Count)
            {
                // The ListView has not caught up with removed rows yet.
                e.Item = ZbudujWiersz(null, e.ItemIndex);
                return;
            }
            ContainerListViewItem element = w[e.ItemIndex];
            if (element.Obraz == null || element.ObrazIndeks != e.ItemIndex || element.ObrazWersja != wersja)
            {
                element.Obraz = ZbudujWiersz(element, e.ItemIndex);
                element.ObrazIndeks = e.ItemIndex;
                element.ObrazWersja = wersja;
            }
            e.Item = element.Obraz;
        }

        private ListViewItem ZbudujWiersz(ContainerListViewItem element, int indeks)
        {
            int ile = Math.Max(1, columns.Count);
            ListViewItem wiersz = new ListViewItem("");
            wiersz.UseItemStyleForSubItems = false;
            for (int i = 1; i < ile; i++)
            {
                wiersz.SubItems.Add("");
            }

            Color tlo = lista.BackColor;
            if (indeks % 2 == 1 && !backColorAlternating.IsEmpty && backColorAlternating.A == 255)
            {
                tlo = backColorAlternating;
            }
            if (element == null)
            {
                for (int i = 0; i < ile; i++)
                {
                    wiersz.SubItems[i].BackColor = tlo;
                }
                return wiersz;
            }
            if (!element.WlasneTlo.IsEmpty)
            {
                tlo = element.WlasneTlo;
            }
            for (int i = 0; i < ile; i++)
            {
                ListViewItem.ListViewSubItem komorkaListy = wiersz.SubItems[i];
                if (i < element.SubItems.Count)
                {
                    ContainerListViewSubItem komorka = element.SubItems[i];
                    komorkaListy.Text = komorka.Text;
                    komorkaListy.ForeColor = komorka.ForeColor;
                    komorkaListy.BackColor = tlo;
                    komorkaListy.Font = komorka.Font;
                }
                else
                {
                    komorkaListy.ForeColor = element.ForeColor;
                    komorkaListy.BackColor = tlo;
                    komorkaListy.Font = element.Font;
                }
            }
            // Mono draws the first cell with the row's own style.
            wiersz.ForeColor = wiersz.SubItems[0].ForeColor;
            wiersz.BackColor = wiersz.SubItems[0].BackColor;
            wiersz.Font = wiersz.SubItems[0].Font;
            return wiersz;
        }

        #endregion

        #region Sortowanie

        private int Porownaj(ContainerListViewItem a, ContainerListViewItem b)
        {
            foreach (ContainerListViewColumnHeader kolumna in sortKolumny)
            {
                int wynik = PorownajKomorki(TekstKomorki(a, kolumna.Index), TekstKomorki(b, kolumna.Index), kolumna.SortDataType);
                if (wynik != 0)
                {
                    return kolumna.Kierunek == SortOrder.Descending ? -wynik : wynik;
                }
            }
            return 0;
        }

        private static string TekstKomorki(ContainerListViewItem element, int indeks)
        {
            return indeks < element.SubItems.Count ? element.SubItems[indeks].Text : "";
        }

        private string KluczSortowania(ContainerListViewItem element)
        {
            if (sortKolumny.Count == 0)
            {
                return element.Text;
            }
            StringBuilder klucz = new StringBuilder();
            foreach (ContainerListViewColumnHeader kolumna in sortKolumny)
            {
                klucz.Append(TekstKomorki(element, kolumna.Index));
            }
            return klucz.ToString();
        }

        /// <summary>
        /// Numbers and dates compare by value; a cell that does not parse comes before those that
        /// do, and two such cells compare as text.
        /// </summary>
        private static int PorownajKomorki(string a, string b, SortDataType typ)
        {
            switch (typ)
            {
                case SortDataType.Int:
                case SortDataType.Float:
                case SortDataType.Decimal:
                    return PorownajWartosci(ParsujLiczbe(a), ParsujLiczbe(b), a, b);
                case SortDataType.Date:
                    return PorownajWartosci(ParsujDate(a), ParsujDate(b), a, b);
                default:
                    return string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
            }
        }

        private static int PorownajWartosci<T>(T? x, T? y, string a, string b) where T : struct, IComparable<T>
        {
            if (x.HasValue && y.HasValue)
            {
                return x.Value.CompareTo(y.Value);
            }
            if (x.HasValue)
            {
                return 1;
            }
            if (y.HasValue)
            {
                return -1;
            }
            return string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Reads "12.5", "12,5", "1 234,50" or "1.234,50"; spaces are dropped and, when both
        /// signs appear, the later one is the decimal separator.
        /// </summary>
        private static double? ParsujLiczbe(string tekst)
        {
            if (string.IsNullOrWhiteSpace(tekst))
            {
                return null;
            }
            StringBuilder znaki = new StringBuilder();
            foreach (char c in tekst)
            {
                if (!char.IsWhiteSpace(c))
                {
                    znaki.Append(c);
                }
            }
            string s = znaki.ToString();
            int przecinek = s.LastIndexOf(',');
            int kropka = s.LastIndexOf('.');
            if (przecinek >= 0 && kropka >= 0)
            {
                s = przecinek > kropka ? s.Replace(".", "").Replace(',', '.') : s.Replace(",", "");
            }
            else
            {
                s = s.Replace(',', '.');
            }
            double wynik;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out wynik))
            {
                return wynik;
            }
            return null;
        }

        private static readonly string[] FormatyDat =
        {
            "dd.MM.yyyy HH:mm:ss", "dd.MM.yyyy HH:mm", "dd.MM.yyyy",
            "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd"
        };

        private static DateTime? ParsujDate(string tekst)
        {
            if (string.IsNullOrWhiteSpace(tekst))
            {
                return null;
            }
            DateTime wynik;
            if (DateTime.TryParse(tekst, CultureInfo.CurrentCulture, DateTimeStyles.None, out wynik))
            {
                return wynik;
            }
            if (DateTime.TryParseExact(tekst.Trim(), FormatyDat, CultureInfo.InvariantCulture, DateTimeStyles.None, out wynik))
            {
                return wynik;
            }
            if (DateTime.TryParse(tekst, CultureInfo.InvariantCulture, DateTimeStyles.None, out wynik))
            {
                return wynik;
            }
            return null;
        }

        #endregion

        #region Klawisze i mysz

        /// <summary>
        /// Paging keys while Stronicowanie is on and someone handles ZmianaStrony. Returns true
        /// when the key was used up here.
        /// </summary>
        private bool ObsluzKlawiszStronicowania(Keys klawisz)
        {
            if (!Stronicowanie || ZmianaStrony == null || Control.ModifierKeys != Keys.None)
            {
                return false;
            }
            SprawdzZaznaczenieListy();
            if (klawisz == Keys.Home || klawisz == Keys.End)
            {
                OnZmianaStrony(new StronaEventArgs(klawisz));
                return true;
            }
            bool wDol = klawisz == Keys.Down || klawisz == Keys.Next;
            bool wGore = klawisz == Keys.Up || klawisz == Keys.Prior;
            if (!wDol && !wGore)
            {
                return false;
            }
            List<ContainerListViewItem> w = Widok();
            List<ContainerListViewItem> zazn = Zaznaczone();
            if (w.Count == 0 || zazn.Count == 0)
            {
                return false;
            }
            ContainerListViewItem biezacy = zazn[0];
            if (wDol && biezacy == w[w.Count - 1])
            {
                OnZmianaStrony(new StronaEventArgs(klawisz));
                SetItemSelected(NastepnyWidoczny(biezacy), true, true, true);
                return true;
            }
            if (wGore && biezacy == w[0])
            {
                OnZmianaStrony(new StronaEventArgs(klawisz));
                w = Widok();
                int indeks = w.IndexOf(biezacy);
                if (indeks > 0)
                {
                    SetItemSelected(w[indeks - 1], true, true, true);
                }
                return true;
            }
            return false;
        }

        private void lista_HandleCreated(object sender, EventArgs e)
        {
            widokNieaktualny = true;
            ZaplanujSynchronizacje();
        }

        private void lista_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (synchronizuje || sprawdzenieZaplanowane)
            {
                return;
            }
            // A click raises this twice (old row off, new row on); the selection is read once,
            // after both.
            sprawdzenieZaplanowane = true;
            lista.BeginInvoke(new MethodInvoker(SprawdzZaznaczenieListy));
        }

        /// <summary>
        /// Takes over the selection the user made in the ListView.
        /// </summary>
        private void SprawdzZaznaczenieListy()
        {
            if (!sprawdzenieZaplanowane)
            {
                return;
            }
            sprawdzenieZaplanowane = false;
            if (lista.IsDisposed || !lista.IsHandleCreated)
            {
                return;
            }
            List<ContainerListViewItem> w = Widok();
            List<ContainerListViewItem> nowe = new List<ContainerListViewItem>();
            foreach (int indeks in lista.SelectedIndices)
            {
                if (indeks >= 0 && indeks < w.Count)
                {
                    nowe.Add(w[indeks]);
                }
            }
            if (nowe.Count == 0)
            {
                // A click on empty space does not clear the selection.
                if (zaznaczone.Count > 0)
                {
                    synchronizuje = true;
                    try
                    {
                        UstawZaznaczenieListy(w);
                    }
                    finally
                    {
                        synchronizuje = false;
                    }
                }
                return;
            }
            bool takieSame = nowe.Count == zaznaczone.Count;
            foreach (ContainerListViewItem element in nowe)
            {
                if (!element.Zaznaczony)
                {
                    takieSame = false;
                }
            }
            if (takieSame)
            {
                return;
            }
            foreach (ContainerListViewItem element in zaznaczone)
            {
                element.Zaznaczony = false;
            }
            zaznaczone.Clear();
            foreach (ContainerListViewItem element in nowe)
            {
                element.Zaznaczony = true;
                zaznaczone.Add(element);
            }
            OnSelectedItemsChanged(EventArgs.Empty);
        }

        private void lista_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column >= 0 && e.Column < columns.Count)
            {
                OnColumnClick(new ContainerListViewEventArgs(columns[e.Column]));
            }
        }

        private void lista_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            // A hidden column stays at width 0.
            if (e.ColumnIndex >= 0 && e.ColumnIndex < columns.Count && !columns[e.ColumnIndex].Visible)
            {
                e.NewWidth = 0;
                e.Cancel = true;
            }
        }

        private void lista_KeyDown(object sender, KeyEventArgs e)
        {
            SprawdzZaznaczenieListy();
            OnKeyDown(e);
        }

        private void lista_KeyUp(object sender, KeyEventArgs e)
        {
            SprawdzZaznaczenieListy();
            OnKeyUp(e);
        }

        private void lista_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }

        private void lista_DoubleClick(object sender, EventArgs e)
        {
            SprawdzZaznaczenieListy();
            OnDoubleClick(e);
        }

        private void lista_MouseUp(object sender, MouseEventArgs e)
        {
            SprawdzZaznaczenieListy();
            if (e.Button != MouseButtons.Right || ItemContextMenu == null)
            {
                return;
            }
            ListViewItem trafiony = lista.GetItemAt(e.X, e.Y);
            List<ContainerListViewItem> w = Widok();
            if (trafiony == null || trafiony.Index < 0 || trafiony.Index >= w.Count)
            {
                return;
            }
            ContainerListViewItem element = w[trafiony.Index];
            if (!element.Zaznaczony)
            {
                SetItemSelected(element, true, true, false);
            }
            ItemContextMenu.Show(lista, e.Location);
        }

        #endregion

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            OdswiezWiersze();
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            OdswiezWiersze();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            OdswiezWiersze();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (filterTextBox != null)
                {
                    filterTextBox.TextChanged -= filterTextBox_TextChanged;
                    filterTextBox = null;
                }
                if (lista.SmallImageList != null)
                {
                    lista.SmallImageList.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The inner ListView: hands its key messages to the list first, so paging can act before
        /// the ListView moves the selection.
        /// </summary>
        private class Lista : ListView
        {
            private readonly ContainerListView wlasciciel;

            public Lista(ContainerListView wlasciciel)
            {
                this.wlasciciel = wlasciciel;
                DoubleBuffered = true;
            }

            public override bool PreProcessMessage(ref Message msg)
            {
                if (msg.Msg == WM_KEYDOWN && wlasciciel.ObsluzKlawiszStronicowania((Keys)msg.WParam.ToInt32() & Keys.KeyCode))
                {
                    return true;
                }
                return base.PreProcessMessage(ref msg);
            }
        }
    }
}
