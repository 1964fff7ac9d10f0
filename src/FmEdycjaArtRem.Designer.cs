namespace SelroTro.RemanentRynek
{
    partial class FmEdycjaArtRem
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbPrefiksIndeks = new System.Windows.Forms.Label();
            this.gb = new System.Windows.Forms.GroupBox();
            this.edRoznica = new System.Windows.Forms.NumericUpDown();
            this.lbRoznica = new System.Windows.Forms.Label();
            this.lbStanMinusWz = new System.Windows.Forms.Label();
            this.lbStanMinusOpis = new System.Windows.Forms.Label();
            this.edUwagi = new System.Windows.Forms.TextBox();
            this.lbUwagi = new System.Windows.Forms.Label();
            this.edIlosc = new System.Windows.Forms.NumericUpDown();
            this.lbIlosc = new System.Windows.Forms.Label();
            this.btAnuluj = new System.Windows.Forms.Button();
            this.btZapisz = new System.Windows.Forms.Button();
            this.btHistoria = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.gb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edRoznica)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edIlosc)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.LemonChiffon;
            this.panel1.Controls.Add(this.lbPrefiksIndeks);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(511, 57);
            this.panel1.TabIndex = 0;
            // 
            // lbPrefiksIndeks
            // 
            this.lbPrefiksIndeks.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbPrefiksIndeks.ForeColor = System.Drawing.Color.Maroon;
            this.lbPrefiksIndeks.Location = new System.Drawing.Point(17, 7);
            this.lbPrefiksIndeks.Name = "lbPrefiksIndeks";
            this.lbPrefiksIndeks.Size = new System.Drawing.Size(478, 43);
            this.lbPrefiksIndeks.TabIndex = 0;
            this.lbPrefiksIndeks.Text = "label1";
            this.lbPrefiksIndeks.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gb
            // 
            this.gb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb.Controls.Add(this.edRoznica);
            this.gb.Controls.Add(this.lbRoznica);
            this.gb.Controls.Add(this.lbStanMinusWz);
            this.gb.Controls.Add(this.lbStanMinusOpis);
            this.gb.Controls.Add(this.edUwagi);
            this.gb.Controls.Add(this.lbUwagi);
            this.gb.Controls.Add(this.edIlosc);
            this.gb.Controls.Add(this.lbIlosc);
            this.gb.Location = new System.Drawing.Point(12, 75);
            this.gb.Name = "gb";
            this.gb.Size = new System.Drawing.Size(511, 188);
            this.gb.TabIndex = 1;
            this.gb.TabStop = false;
            // 
            // edRoznica
            // 
            this.edRoznica.DecimalPlaces = 2;
            this.edRoznica.Location = new System.Drawing.Point(124, 80);
            this.edRoznica.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.edRoznica.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.edRoznica.Name = "edRoznica";
            this.edRoznica.Size = new System.Drawing.Size(107, 20);
            this.edRoznica.TabIndex = 1;
            this.edRoznica.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.edRoznica.Enter += new System.EventHandler(this.edRoznica_Enter);
            this.edRoznica.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edRoznica_KeyDown);
            this.edRoznica.Leave += new System.EventHandler(this.edRoznica_Leave);
            // 
            // lbRoznica
            // 
            this.lbRoznica.AutoSize = true;
            this.lbRoznica.Location = new System.Drawing.Point(17, 82);
            this.lbRoznica.Name = "lbRoznica";
            this.lbRoznica.Size = new System.Drawing.Size(41, 13);
            this.lbRoznica.TabIndex = 6;
            this.lbRoznica.Text = "roznica";
            // 
            // lbStanMinusWz
            // 
            this.lbStanMinusWz.AutoSize = true;
            this.lbStanMinusWz.Location = new System.Drawing.Point(121, 29);
            this.lbStanMinusWz.Name = "lbStanMinusWz";
            this.lbStanMinusWz.Size = new System.Drawing.Size(49, 13);
            this.lbStanMinusWz.TabIndex = 5;
            this.lbStanMinusWz.Text = "stan - wz";
            // 
            // lbStanMinusOpis
            // 
            this.lbStanMinusOpis.AutoSize = true;
            this.lbStanMinusOpis.Location = new System.Drawing.Point(17, 29);
            this.lbStanMinusOpis.Name = "lbStanMinusOpis";
            this.lbStanMinusOpis.Size = new System.Drawing.Size(49, 13);
            this.lbStanMinusOpis.TabIndex = 4;
            this.lbStanMinusOpis.Text = "stan - wz";
            // 
            // edUwagi
            // 
            this.edUwagi.Location = new System.Drawing.Point(124, 108);
            this.edUwagi.Multiline = true;
            this.edUwagi.Name = "edUwagi";
            this.edUwagi.Size = new System.Drawing.Size(371, 61);
            this.edUwagi.TabIndex = 2;
            this.edUwagi.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edUwagi_KeyDown);
            // 
            // lbUwagi
            // 
            this.lbUwagi.AutoSize = true;
            this.lbUwagi.Location = new System.Drawing.Point(17, 108);
            this.lbUwagi.Name = "lbUwagi";
            this.lbUwagi.Size = new System.Drawing.Size(35, 13);
            this.lbUwagi.TabIndex = 2;
            this.lbUwagi.Text = "uwagi";
            // 
            // edIlosc
            // 
            this.edIlosc.DecimalPlaces = 2;
            this.edIlosc.Location = new System.Drawing.Point(124, 54);
            this.edIlosc.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.edIlosc.Name = "edIlosc";
            this.edIlosc.Size = new System.Drawing.Size(107, 20);
            this.edIlosc.TabIndex = 0;
            this.edIlosc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.edIlosc.Enter += new System.EventHandler(this.edIlosc_Enter);
            this.edIlosc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edIlosc_KeyDown);
            this.edIlosc.Leave += new System.EventHandler(this.edIlosc_Leave);
            // 
            // lbIlosc
            // 
            this.lbIlosc.AutoSize = true;
            this.lbIlosc.Location = new System.Drawing.Point(17, 56);
            this.lbIlosc.Name = "lbIlosc";
            this.lbIlosc.Size = new System.Drawing.Size(87, 13);
            this.lbIlosc.TabIndex = 0;
            this.lbIlosc.Text = "ilość stwierdzona";
            // 
            // btAnuluj
            // 
            this.btAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btAnuluj.Location = new System.Drawing.Point(448, 272);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btAnuluj.TabIndex = 1;
            this.btAnuluj.Text = "anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZapisz.Location = new System.Drawing.Point(367, 272);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(75, 23);
            this.btZapisz.TabIndex = 0;
            this.btZapisz.Text = "zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // btHistoria
            // 
            this.btHistoria.Location = new System.Drawing.Point(12, 272);
            this.btHistoria.Name = "btHistoria";
            this.btHistoria.Size = new System.Drawing.Size(104, 23);
            this.btHistoria.TabIndex = 2;
            this.btHistoria.Text = "button1";
            this.btHistoria.UseVisualStyleBackColor = true;
            this.btHistoria.Click += new System.EventHandler(this.btHistoria_Click);
            // 
            // FmEdycjaArtRem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(535, 307);
            this.Controls.Add(this.btHistoria);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.gb);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmEdycjaArtRem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FmEdycjaArtRem";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FmEdycjaArtRem_KeyDown);
            this.panel1.ResumeLayout(false);
            this.gb.ResumeLayout(false);
            this.gb.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edRoznica)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edIlosc)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbPrefiksIndeks;
        private System.Windows.Forms.GroupBox gb;
        private System.Windows.Forms.Label lbIlosc;
        private System.Windows.Forms.NumericUpDown edIlosc;
        private System.Windows.Forms.Label lbUwagi;
        private System.Windows.Forms.TextBox edUwagi;
        private System.Windows.Forms.Button btAnuluj;
        private System.Windows.Forms.Button btZapisz;
        private System.Windows.Forms.Label lbStanMinusOpis;
        private System.Windows.Forms.Label lbStanMinusWz;
        private System.Windows.Forms.NumericUpDown edRoznica;
        private System.Windows.Forms.Label lbRoznica;
        private System.Windows.Forms.Button btHistoria;
    }
}
