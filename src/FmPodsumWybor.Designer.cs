namespace SelroTro.RemanentRynek
{
    partial class FmPodsumWybor
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymaga modyfikacji przy użyciu edytora kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.btZamknij = new System.Windows.Forms.Button();
            this.btEksport = new System.Windows.Forms.Button();
            this.gbCoEksportowac = new System.Windows.Forms.GroupBox();
            this.rbRoznice = new System.Windows.Forms.RadioButton();
            this.rbCalosc = new System.Windows.Forms.RadioButton();
            this.gbPodsumowanie = new System.Windows.Forms.GroupBox();
            this.lbWartoscNie = new System.Windows.Forms.Label();
            this.lbIloscNie = new System.Windows.Forms.Label();
            this.lbWartNieOpis = new System.Windows.Forms.Label();
            this.lbIloscNieOpis = new System.Windows.Forms.Label();
            this.lbNiedobor = new System.Windows.Forms.Label();
            this.lbWartoscNad = new System.Windows.Forms.Label();
            this.lbIloscNad = new System.Windows.Forms.Label();
            this.lbWartNadOpis = new System.Windows.Forms.Label();
            this.lbIloscNadOpis = new System.Windows.Forms.Label();
            this.lbNadwyzka = new System.Windows.Forms.Label();
            this.gbCoEksportowac.SuspendLayout();
            this.gbPodsumowanie.SuspendLayout();
            this.SuspendLayout();
            // 
            // btZamknij
            // 
            this.btZamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btZamknij.Location = new System.Drawing.Point(326, 238);
            this.btZamknij.Name = "btZamknij";
            this.btZamknij.Size = new System.Drawing.Size(75, 23);
            this.btZamknij.TabIndex = 0;
            this.btZamknij.Text = "button1";
            this.btZamknij.UseVisualStyleBackColor = true;
            this.btZamknij.Click += new System.EventHandler(this.btZamknij_Click);
            // 
            // btEksport
            // 
            this.btEksport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btEksport.Location = new System.Drawing.Point(245, 238);
            this.btEksport.Name = "btEksport";
            this.btEksport.Size = new System.Drawing.Size(75, 23);
            this.btEksport.TabIndex = 1;
            this.btEksport.Text = "button1";
            this.btEksport.UseVisualStyleBackColor = true;
            this.btEksport.Click += new System.EventHandler(this.btEksport_Click);
            // 
            // gbCoEksportowac
            // 
            this.gbCoEksportowac.Controls.Add(this.rbRoznice);
            this.gbCoEksportowac.Controls.Add(this.rbCalosc);
            this.gbCoEksportowac.Location = new System.Drawing.Point(11, 163);
            this.gbCoEksportowac.Name = "gbCoEksportowac";
            this.gbCoEksportowac.Size = new System.Drawing.Size(390, 63);
            this.gbCoEksportowac.TabIndex = 2;
            this.gbCoEksportowac.TabStop = false;
            this.gbCoEksportowac.Text = "Co eksportować";
            // 
            // rbRoznice
            // 
            this.rbRoznice.AutoSize = true;
            this.rbRoznice.Location = new System.Drawing.Point(207, 26);
            this.rbRoznice.Name = "rbRoznice";
            this.rbRoznice.Size = new System.Drawing.Size(88, 17);
            this.rbRoznice.TabIndex = 1;
            this.rbRoznice.TabStop = true;
            this.rbRoznice.Text = "Tylko różnice";
            this.rbRoznice.UseVisualStyleBackColor = true;
            // 
            // rbCalosc
            // 
            this.rbCalosc.AutoSize = true;
            this.rbCalosc.Checked = true;
            this.rbCalosc.Location = new System.Drawing.Point(107, 26);
            this.rbCalosc.Name = "rbCalosc";
            this.rbCalosc.Size = new System.Drawing.Size(59, 17);
            this.rbCalosc.TabIndex = 0;
            this.rbCalosc.TabStop = true;
            this.rbCalosc.Text = "Całość";
            this.rbCalosc.UseVisualStyleBackColor = true;
            // 
            // gbPodsumowanie
            // 
            this.gbPodsumowanie.Controls.Add(this.lbWartoscNie);
            this.gbPodsumowanie.Controls.Add(this.lbIloscNie);
            this.gbPodsumowanie.Controls.Add(this.lbWartNieOpis);
            this.gbPodsumowanie.Controls.Add(this.lbIloscNieOpis);
            this.gbPodsumowanie.Controls.Add(this.lbNiedobor);
            this.gbPodsumowanie.Controls.Add(this.lbWartoscNad);
            this.gbPodsumowanie.Controls.Add(this.lbIloscNad);
            this.gbPodsumowanie.Controls.Add(this.lbWartNadOpis);
            this.gbPodsumowanie.Controls.Add(this.lbIloscNadOpis);
            this.gbPodsumowanie.Controls.Add(this.lbNadwyzka);
            this.gbPodsumowanie.Location = new System.Drawing.Point(12, 13);
            this.gbPodsumowanie.Name = "gbPodsumowanie";
            this.gbPodsumowanie.Size = new System.Drawing.Size(389, 135);
            this.gbPodsumowanie.TabIndex = 4;
            this.gbPodsumowanie.TabStop = false;
            this.gbPodsumowanie.Text = "Podsumowanie";
            // 
            // lbWartoscNie
            // 
            this.lbWartoscNie.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWartoscNie.ForeColor = System.Drawing.Color.DarkRed;
            this.lbWartoscNie.Location = new System.Drawing.Point(290, 80);
            this.lbWartoscNie.Name = "lbWartoscNie";
            this.lbWartoscNie.Size = new System.Drawing.Size(93, 13);
            this.lbWartoscNie.TabIndex = 12;
            this.lbWartoscNie.Text = "Ilość";
            // 
            // lbIloscNie
            // 
            this.lbIloscNie.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbIloscNie.ForeColor = System.Drawing.Color.DarkRed;
            this.lbIloscNie.Location = new System.Drawing.Point(290, 58);
            this.lbIloscNie.Name = "lbIloscNie";
            this.lbIloscNie.Size = new System.Drawing.Size(93, 13);
            this.lbIloscNie.TabIndex = 11;
            this.lbIloscNie.Text = "Ilość";
            // 
            // lbWartNieOpis
            // 
            this.lbWartNieOpis.AutoSize = true;
            this.lbWartNieOpis.Location = new System.Drawing.Point(222, 80);
            this.lbWartNieOpis.Name = "lbWartNieOpis";
            this.lbWartNieOpis.Size = new System.Drawing.Size(47, 13);
            this.lbWartNieOpis.TabIndex = 10;
            this.lbWartNieOpis.Text = "Wartość";
            // 
            // lbIloscNieOpis
            // 
            this.lbIloscNieOpis.AutoSize = true;
            this.lbIloscNieOpis.Location = new System.Drawing.Point(222, 58);
            this.lbIloscNieOpis.Name = "lbIloscNieOpis";
            this.lbIloscNieOpis.Size = new System.Drawing.Size(29, 13);
            this.lbIloscNieOpis.TabIndex = 9;
            this.lbIloscNieOpis.Text = "Ilość";
            // 
            // lbNiedobor
            // 
            this.lbNiedobor.AutoSize = true;
            this.lbNiedobor.Location = new System.Drawing.Point(203, 32);
            this.lbNiedobor.Name = "lbNiedobor";
            this.lbNiedobor.Size = new System.Drawing.Size(50, 13);
            this.lbNiedobor.TabIndex = 8;
            this.lbNiedobor.Text = "Niedobór";
            // 
            // lbWartoscNad
            // 
            this.lbWartoscNad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWartoscNad.ForeColor = System.Drawing.Color.Green;
            this.lbWartoscNad.Location = new System.Drawing.Point(103, 80);
            this.lbWartoscNad.Name = "lbWartoscNad";
            this.lbWartoscNad.Size = new System.Drawing.Size(104, 13);
            this.lbWartoscNad.TabIndex = 7;
            this.lbWartoscNad.Text = "Ilość";
            // 
            // lbIloscNad
            // 
            this.lbIloscNad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbIloscNad.ForeColor = System.Drawing.Color.Green;
            this.lbIloscNad.Location = new System.Drawing.Point(103, 58);
            this.lbIloscNad.Name = "lbIloscNad";
            this.lbIloscNad.Size = new System.Drawing.Size(104, 13);
            this.lbIloscNad.TabIndex = 6;
            this.lbIloscNad.Text = "Ilość";
            // 
            // lbWartNadOpis
            // 
            this.lbWartNadOpis.AutoSize = true;
            this.lbWartNadOpis.Location = new System.Drawing.Point(35, 80);
            this.lbWartNadOpis.Name = "lbWartNadOpis";
            this.lbWartNadOpis.Size = new System.Drawing.Size(47, 13);
            this.lbWartNadOpis.TabIndex = 2;
            this.lbWartNadOpis.Text = "Wartość";
            // 
            // lbIloscNadOpis
            // 
            this.lbIloscNadOpis.AutoSize = true;
            this.lbIloscNadOpis.Location = new System.Drawing.Point(35, 58);
            this.lbIloscNadOpis.Name = "lbIloscNadOpis";
            this.lbIloscNadOpis.Size = new System.Drawing.Size(29, 13);
            this.lbIloscNadOpis.TabIndex = 1;
            this.lbIloscNadOpis.Text = "Ilość";
            // 
            // lbNadwyzka
            // 
            this.lbNadwyzka.AutoSize = true;
            this.lbNadwyzka.Location = new System.Drawing.Point(16, 32);
            this.lbNadwyzka.Name = "lbNadwyzka";
            this.lbNadwyzka.Size = new System.Drawing.Size(57, 13);
            this.lbNadwyzka.TabIndex = 0;
            this.lbNadwyzka.Text = "Nadwyżka";
            // 
            // FmPodsumWybor
            // 
            this.AcceptButton = this.btEksport;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btZamknij;
            this.ClientSize = new System.Drawing.Size(413, 273);
            this.Controls.Add(this.gbPodsumowanie);
            this.Controls.Add(this.gbCoEksportowac);
            this.Controls.Add(this.btEksport);
            this.Controls.Add(this.btZamknij);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmPodsumWybor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FmPodsumWybor";
            this.gbCoEksportowac.ResumeLayout(false);
            this.gbCoEksportowac.PerformLayout();
            this.gbPodsumowanie.ResumeLayout(false);
            this.gbPodsumowanie.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btZamknij;
        private System.Windows.Forms.Button btEksport;
        private System.Windows.Forms.GroupBox gbCoEksportowac;
        private System.Windows.Forms.RadioButton rbRoznice;
        private System.Windows.Forms.RadioButton rbCalosc;
        private System.Windows.Forms.GroupBox gbPodsumowanie;
        private System.Windows.Forms.Label lbWartoscNie;
        private System.Windows.Forms.Label lbIloscNie;
        private System.Windows.Forms.Label lbWartNieOpis;
        private System.Windows.Forms.Label lbIloscNieOpis;
        private System.Windows.Forms.Label lbNiedobor;
        private System.Windows.Forms.Label lbWartoscNad;
        private System.Windows.Forms.Label lbIloscNad;
        private System.Windows.Forms.Label lbWartNadOpis;
        private System.Windows.Forms.Label lbIloscNadOpis;
        private System.Windows.Forms.Label lbNadwyzka;
    }
}
