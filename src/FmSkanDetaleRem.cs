/*
 * Lists the individual scans recorded for one inventory item and lets the user delete one while
 * keeping the item's counted quantity in step. The constructor keeps the CLArtRem it receives and
 * adds the columns. Odswiez then loads the scans from ZWRemanent by rs_id, sums their quantities
 * and compares the sum with stan_stwierdzony. On a mismatch the label turns red and deletion is
 * disabled. btUsun_Click sends the reduced quantity to the database, subtracts the scan from
 * artRem on success and reloads, and ZwrocSkanUsuniety lets the caller learn whether that
 * happened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelroTro.Ogolne;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.Zwrotnica;

namespace SelroTro.RemanentRynek
{
    public class FmSkanDetaleRem : Form
    {
        private CLKomunikaty Teksty;
        private Int32 art_id;
        private int nr_magazynu;
        private bool skan_usuniety;
        /// <summary>
        /// Maps each scan id to its scanned quantity for the rows currently shown; rebuilt by every
        /// Odswiez and read by btUsun_Click to know how much a deletion removes.
        /// </summary>
        private Dictionary<int, int> lista_ilosc;
        private FmRemanentRynek.CLArtRem artRem;
        private IContainer components;
        private Button btUsun;
        private Button btZamknij;
        private ContainerListView tvSkan;
        private Panel panel1;
        private Label lbIlosc;
        private Label lbArtykul;
        private enum ColumnOrder
        {
            DATA = 0,
            ILOSC = 1,
            UZYTKOWNIK = 2,
        }
        /// <summary>
        /// _artRem is held by reference. A successful deletion lowers its stan_stwierdzony, which
        /// the caller sees, and ZwrocSkanUsuniety tells the caller whether that happened.
        /// </summary>
        public FmSkanDetaleRem(int _nr_magazynu, FmRemanentRynek.CLArtRem _artRem)
        {
            this.InitializeComponent();

            this.artRem = _artRem;
            this.art_id = artRem.art_id;
            this.nr_magazynu = _nr_magazynu;

            this.Teksty = new CLKomunikaty();

            this.lbArtykul.Text = artRem.prefiks + " " + artRem.indeks + " " + artRem.nazwa;

            this.Text = this.Teksty.ZwrocTekst(1897);
            this.btZamknij.Text = this.Teksty.ZwrocTekst(109);
            this.btUsun.Text = this.Teksty.ZwrocTekst(1899);

            // ZbudujListe must run first, because Odswiez writes SubItems at the ColumnOrder
            // indexes that match the columns created there.
            this.ZbudujListe();
            this.Odswiez();
        }

        /// <summary>
        /// Reloads the scans for artRem.rs_id and rebuilds lista_ilosc, which maps each scan id to
        /// its quantity. A repeated rskan_id keeps the last quantity.
        /// </summary>
        private void Odswiez()
        {
            DataTable dt = new ZWRemanent().ZaladujListeZeskanowanych(artRem.rs_id);
            this.lista_ilosc = new Dictionary<int, int>();
            this.tvSkan.BeginUpdate();
            this.tvSkan.Items.Clear();
            int suma = 0;
            foreach (DataRow drow in dt.Rows)
            {
                int ilosc = drow["ilosc"].ToInt();
                suma += ilosc;

                ContainerListViewItem lvi = this.tvSkan.Items.Add("");
                lvi.SubItems[(int)ColumnOrder.DATA].Text = drow["data"].ToString();
                lvi.SubItems[(int)ColumnOrder.UZYTKOWNIK].Text = drow["nazwisko_imie"].ToString();
                lvi.SubItems[(int)ColumnOrder.ILOSC].Text = ilosc.ToString();
                lvi.Id = drow["rskan_id"].ToInt();

                this.lista_ilosc[drow["rskan_id"].ToInt()] = ilosc;

            }
            this.tvSkan.EndUpdate();
            this.lbIlosc.Text = "Ilość zeskanowana: " + suma.ToString();
            // suma is an int, so a fractional stan_stwierdzony never matches; deletion, which
            // subtracts one scan from stan_stwierdzony, is left enabled only while the scan total
            // and the counted quantity agree.
            if (suma != this.artRem.stan_stwierdzony)
            {
                this.lbIlosc.Text += " (nie zgadza się z ilością w migawce)";
                this.lbIlosc.ForeColor = Color.Red;
                this.btUsun.Enabled = false;
            }
        }

        private void ZbudujListe()
        {
            this.tvSkan.Columns.Add(Teksty.ZwrocTekst(1898), 120, ContentAlignment.MiddleCenter).SortDataType = SortDataType.DateTime;
            this.tvSkan.Columns.Add(Teksty.ZwrocTekst(234), 100, ContentAlignment.MiddleCenter).SortDataType = SortDataType.Dec;
            this.tvSkan.Columns.Add(Teksty.ZwrocTekst(133), 150, ContentAlignment.MiddleCenter).SortDataType = SortDataType.Str;
        }

        private void btZamknij_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btUsun_Click(object sender, EventArgs e)
        {
            // Only the first selected row is deleted; with nothing selected the click does
            // nothing.
            if (this.tvSkan.SelectedItems.Count == 0) return;
            ContainerListViewItem lvi = this.tvSkan.SelectedItems[0];
            // Passes the quantity left after removal: stan_stwierdzony 10 and a scan of 3 send 7,
            // and on success the local value also drops to 7 before the list reloads.
            if (!new ZWRemanent().UsunPozycjeSkanRemanent(lvi.Id, artRem.art_id, this.nr_magazynu,
                        artRem.stan_stwierdzony - this.lista_ilosc[lvi.Id],  CLUzytkownik.Uzytkownik.Uzyt_id))
            {
                this.Teksty.Blad(1849);
                return;
            }

            // Local state changes only after the database call succeeds, so a failure leaves artRem
            // and the list unchanged.
            this.artRem.stan_stwierdzony -= this.lista_ilosc[lvi.Id];
            this.skan_usuniety = true;
           
            this.Odswiez();
        }
        /// <summary>
        /// True once any deletion has succeeded while this form was open; nothing resets it.
        /// </summary>
        public bool ZwrocSkanUsuniety()
        {
            return skan_usuniety;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btUsun = new Button();
            this.btZamknij = new Button();
            this.panel1 = new Panel();
            this.lbIlosc = new Label();
            this.lbArtykul = new Label();
            this.tvSkan = new ContainerListView();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btUsun
            // 
            this.btUsun.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btUsun.Location = new Point(12, 405);
            this.btUsun.Name = "btUsun";
            this.btUsun.Size = new Size(75, 23);
            this.btUsun.TabIndex = 7;
            this.btUsun.Text = "Usuń skan";
            this.btUsun.UseVisualStyleBackColor = true;
            this.btUsun.Click += new EventHandler(this.btUsun_Click);
            // 
            // btZamknij
            // 
            this.btZamknij.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btZamknij.Location = new Point(633, 405);
            this.btZamknij.Name = "btZamknij";
            this.btZamknij.Size = new Size(75, 23);
            this.btZamknij.TabIndex = 6;
            this.btZamknij.Text = "Zamknij";
            this.btZamknij.UseVisualStyleBackColor = true;
            this.btZamknij.Click += new EventHandler(this.btZamknij_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Bisque;
            this.panel1.Controls.Add(this.lbIlosc);
            this.panel1.Controls.Add(this.lbArtykul);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(720, 79);
            this.panel1.TabIndex = 4;
            // 
            // lbIlosc
            // 
            this.lbIlosc.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.lbIlosc.ForeColor = Color.RoyalBlue;
            this.lbIlosc.Location = new Point(22, 41);
            this.lbIlosc.Name = "lbIlosc";
            this.lbIlosc.Size = new Size(686, 28);
            this.lbIlosc.TabIndex = 1;
            this.lbIlosc.Text = "label1";
            // 
            // lbArtykul
            // 
            this.lbArtykul.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.lbArtykul.ForeColor = Color.RoyalBlue;
            this.lbArtykul.Location = new Point(22, 9);
            this.lbArtykul.Name = "lbArtykul";
            this.lbArtykul.Size = new Size(591, 23);
            this.lbArtykul.TabIndex = 0;
            this.lbArtykul.Text = "label1";
            // 
            // tvSkan
            // 
            this.tvSkan.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.tvSkan.BackColorAlternating = Color.AliceBlue;
            this.tvSkan.DefaultItemHeight = 20;
            this.tvSkan.FilterStronicowanieObslugaWewnetrzna = false;
            this.tvSkan.FilterTextBox = null;
            this.tvSkan.GridLineColor = Color.Silver;
            this.tvSkan.GridLines = GridLines.Both;
            this.tvSkan.InactiveColors = false;
            this.tvSkan.Location = new Point(12, 94);
            this.tvSkan.Name = "tvSkan";
            this.tvSkan.RozmiarStrony = 50;
            this.tvSkan.Size = new Size(696, 305);
            this.tvSkan.TabIndex = 5;
            this.tvSkan.ToolTipNaCalejKolumnie = false;
            this.tvSkan.VScrollBarValue = 0;
            // 
            // FmSkanDetaleRem
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(720, 440);
            this.Controls.Add(this.btUsun);
            this.Controls.Add(this.btZamknij);
            this.Controls.Add(this.tvSkan);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmSkanDetaleRem";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FmSkanDetale";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }


    }
