/*
 * Shows a read-only list of reservations passed in as pipe-delimited strings and lets the user
 * export the same rows to CSV. The constructor fills the list view and the EksportCSV buffer in a
 * single pass. After that, the buttons only close the form or export that buffer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelroTro.Ogolne;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;




namespace SelroTro.RemanentRynek
{
    public class FmRzMig : Form
    {
        private EksportCSV ekspCSV;
        private CLKomunikaty Teksty;
        private IContainer components;
        private Button btZamknij;
        private Button btEksport;
        private ContainerListView tvRz;
        private Label lbInfo;

         /// <summary>
         /// Each entry of listarz needs at least four '|'-separated fields (prefix, index,
         /// quantity, number); extra fields are ignored, a shorter entry throws
         /// IndexOutOfRangeException, and an empty array leaves both the view and the export empty.
         /// </summary>
         public FmRzMig(string[] listarz)
        {
            this.InitializeComponent();

            this.Teksty = new CLKomunikaty();

            // Columns are added in the order of RezColumnOrder, whose values index SubItems below;
            // only the quantity column sorts as decimal.
            this.tvRz.Columns.Add(this.Teksty.ZwrocTekst(140), 80, ContentAlignment.MiddleCenter).SortDataType = SortDataType.Str;
            this.tvRz.Columns.Add(this.Teksty.ZwrocTekst(141), 150, ContentAlignment.MiddleLeft).SortDataType = SortDataType.Str;
            this.tvRz.Columns.Add(this.Teksty.ZwrocTekst(234), 80, ContentAlignment.MiddleCenter).SortDataType = SortDataType.Dec;
            this.tvRz.Columns.Add(this.Teksty.ZwrocTekst(1135), 150, ContentAlignment.MiddleLeft).SortDataType = SortDataType.Str;

            this.Text = this.Teksty.ZwrocTekst(793);

            this.btEksport.Text = this.Teksty.ZwrocTekst(254);
            this.btZamknij.Text = this.Teksty.ZwrocTekst(109);
            this.lbInfo.Text = this.Teksty.ZwrocTekst(1936);

            this.ekspCSV = new EksportCSV();

            // wypelnij liste

            foreach (string linia in listarz)
            {
                string[] lin = linia.Split('|');
                ContainerListViewItem lvi = this.tvRz.Items.Add("");
                // Text is copied as is; the quantity is not parsed or checked here.
                lvi.SubItems[(int)RezColumnOrder.PREFIKS].Text = lin[0];
                lvi.SubItems[(int)RezColumnOrder.INDEKS].Text = lin[1];
                lvi.SubItems[(int)RezColumnOrder.ILOSC].Text = lin[2];
                lvi.SubItems[(int)RezColumnOrder.NUMER].Text = lin[3];


                // The same four values go into the CSV buffer, keyed by column name, so the export
                // mirrors the rows added at construction.
                this.ekspCSV.NowyWiersz();
                this.ekspCSV["Prefiks"] = lin[0];
                this.ekspCSV["Indeks"] = lin[1];
                this.ekspCSV["Ilość"] = lin[2];
                this.ekspCSV["Numer"] = lin[3];
            }

        }

        private void btZamknij_Click(object sender, EventArgs e)
        {
           
            this.Close();
        }

        private enum RezColumnOrder
        {
            PREFIKS,
            INDEKS,
            ILOSC,
            NUMER
        }

        private void btEksport_Click(object sender, EventArgs e)
        {
            CLEksport eksp = new CLEksport();
            // Exports the buffer filled in the constructor rather than the list view, so sorting
            // the view does not change the output.
            eksp.EksportujDoCSV(this.ekspCSV, "", true);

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
            this.btZamknij = new Button();
            this.btEksport = new Button();
            this.tvRz = new ContainerListView();
            this.lbInfo = new Label();
            this.SuspendLayout();
            // 
            // btZamknij
            // 
            this.btZamknij.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btZamknij.Location = new Point(437, 552);
            this.btZamknij.Name = "btZamknij";
            this.btZamknij.Size = new Size(75, 23);
            this.btZamknij.TabIndex = 0;
            this.btZamknij.Text = "zamknij";
            this.btZamknij.UseVisualStyleBackColor = true;
            this.btZamknij.Click += new EventHandler(this.btZamknij_Click);
            // 
            // btEksport
            // 
            this.btEksport.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btEksport.Location = new Point(12, 552);
            this.btEksport.Name = "btEksport";
            this.btEksport.Size = new Size(75, 23);
            this.btEksport.TabIndex = 2;
            this.btEksport.Text = "Eksportuj";
            this.btEksport.UseVisualStyleBackColor = true;
            this.btEksport.Click += new EventHandler(this.btEksport_Click);
            // 
            // tvRz
            // 
            this.tvRz.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.tvRz.BackColorAlternating = Color.AliceBlue;
            this.tvRz.DefaultItemHeight = 20;
            this.tvRz.FilterStronicowanieObslugaWewnetrzna = false;
            this.tvRz.FilterTextBox = null;
            this.tvRz.GridLineColor = Color.Silver;
            this.tvRz.GridLines = GridLines.Both;
            this.tvRz.InactiveColors = false;
            this.tvRz.Location = new Point(12, 44);
            this.tvRz.Name = "tvRz";
            this.tvRz.RozmiarStrony = 50;
            this.tvRz.Size = new Size(500, 502);
            this.tvRz.TabIndex = 3;
            this.tvRz.ToolTipNaCalejKolumnie = false;
            this.tvRz.VScrollBarValue = 0;
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.lbInfo.Location = new Point(13, 13);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new Size(31, 17);
            this.lbInfo.TabIndex = 4;
            this.lbInfo.Text = "info";
            // 
            // FmRzMig
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(524, 587);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.tvRz);
            this.Controls.Add(this.btEksport);
            this.Controls.Add(this.btZamknij);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmRzMig";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Rezerwacje";
            this.ResumeLayout(false);
            this.PerformLayout();
        }


    }
}
