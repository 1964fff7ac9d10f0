using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne;
using SelroTro.RemanentRynek.PartialInventory.Model;
using SelroTro.Zwrotnica;

namespace SelroTro.RemanentRynek
{
    /// <summary>
    /// The scans of one article in one location of the partial stocktake.
    /// </summary>
    public class FmSkanDetaleRemCz : Form
    {
        private CLKomunikaty Teksty;
        private Button btZamknij;
        private ContainerListView tvSkan;
        private Panel panel1;
        private Label lbIlosc;
        private Label lbArtykul;

        public FmSkanDetaleRemCz(int nr_magazynu, PartialInvetoryUI pozycja)
        {
            InitializeComponent();
            Teksty = new CLKomunikaty();

            lbArtykul.Text = pozycja.Location + ": " + pozycja.Prefiks + " " + pozycja.Index + " " + pozycja.Nazwa;
            Text = Teksty.ZwrocTekst(1897);
            btZamknij.Text = Teksty.ZwrocTekst(109);

            // The sort types make dates and quantities sort by value rather than as text.
            tvSkan.Columns.Add(Teksty.ZwrocTekst(1898), 120, ContentAlignment.MiddleCenter).SortDataType = SortDataType.DateTime;
            tvSkan.Columns.Add(Teksty.ZwrocTekst(234), 100, ContentAlignment.MiddleCenter).SortDataType = SortDataType.Dec;
            tvSkan.Columns.Add(Teksty.ZwrocTekst(133), 150, ContentAlignment.MiddleCenter).SortDataType = SortDataType.Str;

            // The row must have a location, because casting a null LocationID throws.
            DataTable dt = new ZWRemanent().ZaladujListeZeskanowanychCz(nr_magazynu, pozycja.ArticleID, (int)pozycja.LocationID);
            decimal suma = 0;
            // Redrawing waits until all rows are added.
            tvSkan.BeginUpdate();
            foreach (DataRow drow in dt.Rows)
            {
                // The "ilosc" column must hold decimals, or unboxing throws. The sum shown below
                // covers only the scans loaded here.
                suma += (decimal)drow["ilosc"];
                ContainerListViewItem lvi = tvSkan.Items.Add("");
                lvi.SubItems[0].Text = drow["data"].ToString();
                lvi.SubItems[1].Text = drow["ilosc"].ToString();
                lvi.SubItems[2].Text = drow["nazwisko_imie"].ToString();
            }
            tvSkan.EndUpdate();
            lbIlosc.Text = "Ilość zeskanowana: " + suma;
        }

        private void btZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            btZamknij = new Button();
            panel1 = new Panel();
            lbIlosc = new Label();
            lbArtykul = new Label();
            tvSkan = new ContainerListView();
            panel1.SuspendLayout();
            SuspendLayout();

            btZamknij.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btZamknij.Location = new Point(633, 405);
            btZamknij.Name = "btZamknij";
            btZamknij.Size = new Size(75, 23);
            btZamknij.Click += new EventHandler(btZamknij_Click);

            panel1.BackColor = Color.Bisque;
            panel1.Controls.Add(lbIlosc);
            panel1.Controls.Add(lbArtykul);
            panel1.Dock = DockStyle.Top;
            panel1.Name = "panel1";
            panel1.Size = new Size(720, 79);

            lbIlosc.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            lbIlosc.ForeColor = Color.RoyalBlue;
            lbIlosc.Location = new Point(22, 41);
            lbIlosc.Name = "lbIlosc";
            lbIlosc.Size = new Size(686, 28);

            lbArtykul.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            lbArtykul.ForeColor = Color.RoyalBlue;
            lbArtykul.Location = new Point(22, 9);
            lbArtykul.Name = "lbArtykul";
            lbArtykul.Size = new Size(686, 23);

            tvSkan.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tvSkan.BackColorAlternating = Color.AliceBlue;
            tvSkan.DefaultItemHeight = 20;
            tvSkan.GridLineColor = Color.Silver;
            tvSkan.GridLines = GridLines.Both;
            tvSkan.Location = new Point(12, 94);
            tvSkan.Name = "tvSkan";
            tvSkan.Size = new Size(696, 305);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btZamknij;
            ClientSize = new Size(720, 440);
            Controls.Add(btZamknij);
            Controls.Add(tvSkan);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FmSkanDetaleRemCz";
            StartPosition = FormStartPosition.CenterScreen;
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
