using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.Komponenty.TreeList
{
    /// <summary>
    /// One row of a ContainerListView. A row added to a list has one sub-item per column, so its
    /// cells can be filled by column index right away; Text is the first cell.
    /// </summary>
    public class ContainerListViewItem
    {
        private Color foreColor = Color.Empty;
        private Color backColor = Color.Empty;
        private Font font;

        internal ContainerListView Wlasciciel;
        internal bool Zaznaczony;

        // The ListViewItem last built for this row, the display index and the list version it was
        // built for.
        internal ListViewItem Obraz;
        internal int ObrazIndeks;
        internal int ObrazWersja;

        public ContainerListViewItem(string text)
        {
            SubItems = new ContainerListViewSubItemCollection(this);
            SubItems.Uzupelnij(1);
            SubItems[0].Text = text;
        }

        public ContainerListViewSubItemCollection SubItems { get; private set; }

        public string Text
        {
            get { return SubItems[0].Text; }
            set { SubItems[0].Text = value; }
        }

        public object Tag { get; set; }

        public int Id { get; set; }

        /// <summary>
        /// 1-based position of the row in its list's Items; 0 when the row is in no list.
        /// </summary>
        public int Lp
        {
            get { return Wlasciciel == null ? 0 : Wlasciciel.Items.IndexOf(this) + 1; }
        }

        /// <summary>
        /// Text colour of the row; until set, the list's ForeColor.
        /// </summary>
        public Color ForeColor
        {
            get
            {
                if (!foreColor.IsEmpty)
                {
                    return foreColor;
                }
                return Wlasciciel != null ? Wlasciciel.ForeColor : SystemColors.WindowText;
            }
            set
            {
                foreColor = value;
                Zmieniony(false);
            }
        }

        /// <summary>
        /// Background of the row; until set, the list's background (every second row is then
        /// drawn in BackColorAlternating).
        /// </summary>
        public Color BackColor
        {
            get
            {
                if (!backColor.IsEmpty)
                {
                    return backColor;
                }
                return Wlasciciel != null ? Wlasciciel.BackColor : SystemColors.Window;
            }
            set
            {
                backColor = value;
                Zmieniony(false);
            }
        }

        /// <summary>
        /// Font of the row; until set, the list's Font.
        /// </summary>
        public Font Font
        {
            get
            {
                if (font != null)
                {
                    return font;
                }
                return Wlasciciel != null ? Wlasciciel.Font : Control.DefaultFont;
            }
            set
            {
                font = value;
                Zmieniony(false);
            }
        }

        /// <summary>
        /// The row shown after this one, or null when this is the last shown row or the row is
        /// not shown.
        /// </summary>
        public ContainerListViewItem NextVisibleItem
        {
            get { return Wlasciciel == null ? null : Wlasciciel.NastepnyWidoczny(this); }
        }

        /// <summary>
        /// Selects this row alone in its list and scrolls it into view.
        /// </summary>
        public void ZaznaczItem()
        {
            if (Wlasciciel != null)
            {
                Wlasciciel.SetItemSelected(this, true, true, true);
            }
        }

        internal Color WlasneTlo
        {
            get { return backColor; }
        }

        internal void Zmieniony(bool tekst)
        {
            Obraz = null;
            if (Wlasciciel != null)
            {
                Wlasciciel.ElementZmieniony(tekst);
            }
        }
    }

    /// <summary>
    /// One cell of a row. Colours and font not set here come from the row.
    /// </summary>
    public class ContainerListViewSubItem
    {
        private readonly ContainerListViewItem element;
        private string text = "";
        private Color foreColor = Color.Empty;
        private Font font;

        internal ContainerListViewSubItem(ContainerListViewItem element)
        {
            this.element = element;
        }

        /// <summary>
        /// Never null: null is stored as "".
        /// </summary>
        public string Text
        {
            get { return text; }
            set
            {
                text = value ?? "";
                element.Zmieniony(true);
            }
        }

        public Color ForeColor
        {
            get { return foreColor.IsEmpty ? element.ForeColor : foreColor; }
            set
            {
                foreColor = value;
                element.Zmieniony(false);
            }
        }

        public Font Font
        {
            get { return font ?? element.Font; }
            set
            {
                font = value;
                element.Zmieniony(false);
            }
        }
    }

    /// <summary>
    /// The cells of a row, one per column.
    /// </summary>
    public class ContainerListViewSubItemCollection : IEnumerable<ContainerListViewSubItem>
    {
        private readonly ContainerListViewItem element;
        private readonly List<ContainerListViewSubItem> komorki = new List<ContainerListViewSubItem>();

        internal ContainerListViewSubItemCollection(ContainerListViewItem element)
        {
            this.element = element;
        }

        public ContainerListViewSubItem this[int index]
        {
            get { return komorki[index]; }
        }

        public int Count
        {
            get { return komorki.Count; }
        }

        /// <summary>
        /// Adds empty cells until there are at least liczba of them.
        /// </summary>
        internal void Uzupelnij(int liczba)
        {
            while (komorki.Count < liczba)
            {
                komorki.Add(new ContainerListViewSubItem(element));
            }
        }

        public IEnumerator<ContainerListViewSubItem> GetEnumerator()
        {
            return komorki.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// All rows of a ContainerListView, in display order (a filter only hides rows, it does not
    /// remove them from here).
    /// </summary>
    public class ContainerListViewItemCollection : IEnumerable<ContainerListViewItem>
    {
        private readonly ContainerListView wlasciciel;

        internal readonly List<ContainerListViewItem> Lista = new List<ContainerListViewItem>();

        internal ContainerListViewItemCollection(ContainerListView wlasciciel)
        {
            this.wlasciciel = wlasciciel;
        }

        public ContainerListViewItem this[int index]
        {
            get { return Lista[index]; }
        }

        public int Count
        {
            get { return Lista.Count; }
        }

        public ContainerListViewItem Add(string text)
        {
            return Insert(Lista.Count, new ContainerListViewItem(text));
        }

        public ContainerListViewItem Add(ContainerListViewItem item)
        {
            return Insert(Lista.Count, item);
        }

        public void AddRange(IEnumerable<ContainerListViewItem> items)
        {
            foreach (ContainerListViewItem item in items)
            {
                Przyjmij(item);
                Lista.Add(item);
            }
            wlasciciel.ElementyZmienione();
        }

        public ContainerListViewItem Insert(int index, string text)
        {
            return Insert(index, new ContainerListViewItem(text));
        }

        public ContainerListViewItem Insert(int index, ContainerListViewItem item)
        {
            Przyjmij(item);
            if (index < 0)
            {
                index = 0;
            }
            if (index > Lista.Count)
            {
                index = Lista.Count;
            }
            Lista.Insert(index, item);
            wlasciciel.ElementyZmienione();
            return item;
        }

        public void Remove(ContainerListViewItem item)
        {
            Lista.Remove(item);
            Odlacz(item);
            wlasciciel.ElementyZmienione();
        }

        public void RemoveRange(IEnumerable<ContainerListViewItem> items)
        {
            HashSet<ContainerListViewItem> doUsuniecia = new HashSet<ContainerListViewItem>(items);
            if (doUsuniecia.Count == 0)
            {
                return;
            }
            Lista.RemoveAll(doUsuniecia.Contains);
            foreach (ContainerListViewItem item in doUsuniecia)
            {
                Odlacz(item);
            }
            wlasciciel.ElementyZmienione();
        }

        public void Clear()
        {
            foreach (ContainerListViewItem item in Lista)
            {
                Odlacz(item);
            }
            Lista.Clear();
            wlasciciel.ElementyZmienione();
        }

        public IEnumerator<ContainerListViewItem> GetEnumerator()
        {
            return Lista.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal int IndexOf(ContainerListViewItem item)
        {
            return Lista.IndexOf(item);
        }

        /// <summary>
        /// A row taken from another list leaves it first; every row gets a cell for each column.
        /// </summary>
        private void Przyjmij(ContainerListViewItem item)
        {
            if (item.Wlasciciel != null)
            {
                item.Wlasciciel.Items.Remove(item);
            }
            item.Wlasciciel = wlasciciel;
            item.Obraz = null;
            item.SubItems.Uzupelnij(wlasciciel.Columns.Count);
        }

        private void Odlacz(ContainerListViewItem item)
        {
            wlasciciel.Odznacz(item);
            item.Wlasciciel = null;
            item.Obraz = null;
        }
    }

    /// <summary>
    /// The selected rows in display order. The indexer gives null past the end, so
    /// SelectedItems[0] is null when nothing is selected.
    /// </summary>
    public class ContainerListViewSelectedItemCollection : IEnumerable<ContainerListViewItem>
    {
        private readonly ContainerListView wlasciciel;

        internal ContainerListViewSelectedItemCollection(ContainerListView wlasciciel)
        {
            this.wlasciciel = wlasciciel;
        }

        public ContainerListViewItem this[int index]
        {
            get
            {
                List<ContainerListViewItem> zaznaczone = wlasciciel.Zaznaczone();
                if (index < 0 || index >= zaznaczone.Count)
                {
                    return null;
                }
                return zaznaczone[index];
            }
        }

        public int Count
        {
            get { return wlasciciel.LiczbaZaznaczonych; }
        }

        /// <summary>
        /// Deselects every row. It does not raise SelectedItemsChanged.
        /// </summary>
        public void Clear()
        {
            wlasciciel.OdznaczWszystkie();
        }

        public IEnumerator<ContainerListViewItem> GetEnumerator()
        {
            return wlasciciel.Zaznaczone().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
