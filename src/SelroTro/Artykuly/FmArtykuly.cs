using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.Artykuly
{
    /// <summary>
    /// Article choice from the articles module: the warehouse's articles, searched by prefix,
    /// index or name; OK (or Enter, when Wybor_Enter is set) picks the selected one.
    /// </summary>
    public class FmArtykuly : Form
    {
        private readonly TextBox edSzukaj = new TextBox { Name = "edSzukaj", Dock = DockStyle.Top };
        private readonly ContainerListView tvArtykuly = new ContainerListView { Name = "tvArtykuly", Dock = DockStyle.Fill };
        private readonly Button btWybierz = new Button { Name = "btWybierz", DialogResult = DialogResult.OK };
        private readonly Button btAnuluj = new Button { Name = "btAnuluj", Text = ProfiResource.Anuluj, DialogResult = DialogResult.Cancel };
        private int nr_magazynu;

        public FmArtykuly(object par)
        {
            CLKomunikaty teksty = new CLKomunikaty();
            Text = teksty.ZwrocTekst(104);
            btWybierz.Text = teksty.ZwrocTekst(106);
            ClientSize = new Size(700, 450);
            StartPosition = FormStartPosition.CenterScreen;
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            przyciski.Controls.Add(btAnuluj);
            przyciski.Controls.Add(btWybierz);
            Controls.Add(tvArtykuly);
            Controls.Add(edSzukaj);
            Controls.Add(przyciski);
            CancelButton = btAnuluj;
            tvArtykuly.Columns.Add(teksty.ZwrocTekst(140), 80);
            tvArtykuly.Columns.Add(teksty.ZwrocTekst(141), 150);
            tvArtykuly.Columns.Add(ProfiResource.Nazwa, 250);
            tvArtykuly.Columns.Add(teksty.ZwrocTekst(687), 100);
            tvArtykuly.Columns.Add(teksty.ZwrocTekst(215), 90, ContentAlignment.MiddleRight);
            edSzukaj.TextChanged += (s, e) => Zaladuj();
            tvArtykuly.DoubleClick += (s, e) => Wybierz();
            // The button's OK result is set before Click fires. Resetting it to None when nothing
            // is selected keeps the dialog open, so OK never returns without an article.
            btWybierz.Click += (s, e) => { if (tvArtykuly.SelectedItems.Count == 0) DialogResult = DialogResult.None; };
        }

        /// <summary>
        /// Enter in the window picks the selected article.
        /// </summary>
        public bool Wybor_Enter
        {
            // Enter picks the selected article only while the pick button is the AcceptButton.
            get { return AcceptButton == btWybierz; }
            set { AcceptButton = value ? btWybierz : null; }
        }

        public void UstawMagazynFilie(int filia, int nr_magazynu)
        {
            // This takes effect on the next load, which happens when the form is shown.
            this.nr_magazynu = nr_magazynu;
        }

        public CLArtykul ZwrocWybranyArtykul()
        {
            // Returns null when nothing is selected.
            return tvArtykuly.SelectedItems.Count == 0 ? null : (CLArtykul)tvArtykuly.SelectedItems[0].Tag;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The list loads each time the form is shown, not in the constructor, so the warehouse
            // set after construction applies.
            if (Visible)
            {
                Zaladuj();
                edSzukaj.Focus();
            }
        }

        private void Wybierz()
        {
            if (tvArtykuly.SelectedItems.Count > 0)
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Loads the warehouse's articles (with no warehouse: all articles) whose prefix and index,
        /// or index, starts with the search text, or whose name contains it.
        /// </summary>
        private void Zaladuj()
        {
            // Stripping '%' keeps the typed text from widening the pattern.
            string szukaj = edSzukaj.Text.Trim().Replace("%", "");
            // With warehouse 0 every article is listed, with an empty location and stock 0. At
            // most 500 rows come back, ordered by prefix and index. ilike matches without regard
            // to case.
            DataTable dt = Polaczenie.Tabela("select a.art_id, a.prefiks, a.indeks, a.nazwa, coalesce(m.lokalizacja, '') as lokalizacja, coalesce(m.stan_calkowity, 0) as stan " +
                "from artykuly a left join magazyn_artykul m on m.art_id = a.art_id and m.nr_magazynu = @p0 " +
                "where (@p0 = 0 or m.art_id is not null) and (a.prefiks || a.indeks ilike @p1 || '%' or a.indeks ilike @p1 || '%' or a.nazwa ilike '%' || @p1 || '%') " +
                "order by a.prefiks, a.indeks limit 500", nr_magazynu, szukaj);
            tvArtykuly.BeginUpdate();
            tvArtykuly.Items.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                ContainerListViewItem lvi = tvArtykuly.Items.Add("");
                lvi.SubItems[0].Text = dr["prefiks"].ToString();
                lvi.SubItems[1].Text = dr["indeks"].ToString();
                lvi.SubItems[2].Text = dr["nazwa"].ToString();
                lvi.SubItems[3].Text = dr["lokalizacja"].ToString();
                // The stock column is coalesced to 0, so it is never null here.
                lvi.SubItems[4].Text = ((decimal)dr["stan"]).ToString("0.###");
                lvi.Tag = new CLArtykul
                {
                    Art_id = (int)dr["art_id"],
                    NrMagazynu = nr_magazynu,
                    Prefiks = dr["prefiks"].ToString(),
                    Indeks = dr["indeks"].ToString(),
                    PrefiksIndeks = dr["prefiks"].ToString() + dr["indeks"].ToString(),
                    Nazwa = dr["nazwa"].ToString()
                };
            }
            tvArtykuly.EndUpdate();
            // Selecting the first row lets Enter or OK pick at once after typing.
            if (tvArtykuly.FirstVisibleItem != null)
                tvArtykuly.SetItemSelected(tvArtykuly.FirstVisibleItem, true, true, true);
        }
    }
}
