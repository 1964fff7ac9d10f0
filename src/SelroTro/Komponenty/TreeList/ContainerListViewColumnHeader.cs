using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.Komponenty.TreeList
{
    /// <summary>
    /// How the cells of a column are compared when the list is sorted by it. The upper-case and
    /// short names are the same values under the names the forms use.
    /// </summary>
    public enum SortDataType
    {
        String,
        STRING = String,
        Str = String,
        Int,
        INT = Int,
        Float,
        Decimal,
        Dec = Decimal,
        Date,
        DateTime = Date
    }

    /// <summary>
    /// One column of a ContainerListView. Its Index is its position in Columns, which is also the
    /// index of the sub-item it shows.
    /// </summary>
    public class ContainerListViewColumnHeader
    {
        private string text;
        private int width;
        private bool visible = true;

        internal readonly ColumnHeader Naglowek;
        internal SortOrder Kierunek = SortOrder.None;

        internal ContainerListViewColumnHeader(int index, string text, int width, ContentAlignment wyrownanie)
        {
            Index = index;
            this.text = text ?? "";
            this.width = width;
            Naglowek = new ColumnHeader();
            Naglowek.Text = this.text;
            Naglowek.Width = width;
            Naglowek.TextAlign = Wyrownanie(wyrownanie);
        }

        public int Index { get; private set; }

        public string Text
        {
            get { return text; }
            set
            {
                text = value ?? "";
                Naglowek.Text = text;
            }
        }

        /// <summary>
        /// A hidden column keeps its cells (for sorting and for code that reads rows) and is shown
        /// with width 0.
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value)
                {
                    return;
                }
                if (!value)
                {
                    width = Naglowek.Width;
                }
                visible = value;
                Naglowek.Width = visible ? width : 0;
            }
        }

        public SortDataType SortDataType { get; set; }

        private static HorizontalAlignment Wyrownanie(ContentAlignment wyrownanie)
        {
            switch (wyrownanie)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    return HorizontalAlignment.Center;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    return HorizontalAlignment.Right;
                default:
                    return HorizontalAlignment.Left;
            }
        }
    }

    /// <summary>
    /// The columns of a ContainerListView.
    /// </summary>
    public class ContainerListViewColumnHeaderCollection : IEnumerable<ContainerListViewColumnHeader>
    {
        private readonly ContainerListView wlasciciel;
        private readonly List<ContainerListViewColumnHeader> kolumny = new List<ContainerListViewColumnHeader>();

        internal ContainerListViewColumnHeaderCollection(ContainerListView wlasciciel)
        {
            this.wlasciciel = wlasciciel;
        }

        public ContainerListViewColumnHeader this[int index]
        {
            get { return kolumny[index]; }
        }

        public int Count
        {
            get { return kolumny.Count; }
        }

        public ContainerListViewColumnHeader Add(string text, int width)
        {
            return Add(text, width, ContentAlignment.MiddleLeft);
        }

        /// <summary>
        /// Adds a column at the end and gives every row already in the list an empty cell for it.
        /// </summary>
        public ContainerListViewColumnHeader Add(string text, int width, ContentAlignment textAlign)
        {
            ContainerListViewColumnHeader kolumna = new ContainerListViewColumnHeader(kolumny.Count, text, width, textAlign);
            kolumny.Add(kolumna);
            wlasciciel.KolumnaDodana(kolumna);
            return kolumna;
        }

        /// <summary>
        /// Removes all columns and the sort by them. The rows keep their cells.
        /// </summary>
        public void Clear()
        {
            kolumny.Clear();
            wlasciciel.KolumnyWyczyszczone();
        }

        public IEnumerator<ContainerListViewColumnHeader> GetEnumerator()
        {
            return kolumny.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
