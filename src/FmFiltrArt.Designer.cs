namespace SelroTro.RemanentRynek
{
    partial class FmFiltrArt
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

        #region Kod generowany przez Projektanta formularzy Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbPrefiks = new System.Windows.Forms.CheckBox();
            this.edPrefiks = new System.Windows.Forms.TextBox();
            this.edLokalizacja = new System.Windows.Forms.TextBox();
            this.cbLokalizacja = new System.Windows.Forms.CheckBox();
            this.edNazwa = new System.Windows.Forms.TextBox();
            this.cbNazwa = new System.Windows.Forms.CheckBox();
            this.btAnuluj = new System.Windows.Forms.Button();
            this.btZapisz = new System.Windows.Forms.Button();
            this.lbInfo = new System.Windows.Forms.Label();
            this.kLinia2 = new SelroTro.Komponenty.kLinia();
            this.cbZerujStany = new System.Windows.Forms.CheckBox();
            this.gbOpcje = new System.Windows.Forms.GroupBox();
            this.cbRoznice = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.edRegal = new System.Windows.Forms.TextBox();
            this.cbRegal = new System.Windows.Forms.CheckBox();
            this.panFiltr = new System.Windows.Forms.Panel();
            this.panData = new System.Windows.Forms.Panel();
            this.cbTylkoNiepoliczone = new System.Windows.Forms.CheckBox();
            this.edData = new System.Windows.Forms.DateTimePicker();
            this.cbData = new System.Windows.Forms.CheckBox();
            this.cbTylkoNiezerowe = new System.Windows.Forms.CheckBox();
            this.gbOpcje.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panFiltr.SuspendLayout();
            this.panData.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbPrefiks
            // 
            this.cbPrefiks.AutoSize = true;
            this.cbPrefiks.Location = new System.Drawing.Point(13, 38);
            this.cbPrefiks.Name = "cbPrefiks";
            this.cbPrefiks.Size = new System.Drawing.Size(57, 17);
            this.cbPrefiks.TabIndex = 2;
            this.cbPrefiks.Text = "prefiks";
            this.cbPrefiks.UseVisualStyleBackColor = true;
            this.cbPrefiks.CheckedChanged += new System.EventHandler(this.cbPrefiks_CheckedChanged);
            // 
            // edPrefiks
            // 
            this.edPrefiks.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edPrefiks.Location = new System.Drawing.Point(115, 35);
            this.edPrefiks.Name = "edPrefiks";
            this.edPrefiks.Size = new System.Drawing.Size(160, 20);
            this.edPrefiks.TabIndex = 3;
            // 
            // edLokalizacja
            // 
            this.edLokalizacja.Location = new System.Drawing.Point(115, 5);
            this.edLokalizacja.Name = "edLokalizacja";
            this.edLokalizacja.Size = new System.Drawing.Size(160, 20);
            this.edLokalizacja.TabIndex = 6;
            // 
            // cbLokalizacja
            // 
            this.cbLokalizacja.AutoSize = true;
            this.cbLokalizacja.Location = new System.Drawing.Point(13, 8);
            this.cbLokalizacja.Name = "cbLokalizacja";
            this.cbLokalizacja.Size = new System.Drawing.Size(75, 17);
            this.cbLokalizacja.TabIndex = 5;
            this.cbLokalizacja.Text = "lokalizacja";
            this.cbLokalizacja.UseVisualStyleBackColor = true;
            this.cbLokalizacja.CheckedChanged += new System.EventHandler(this.cbLokalizacja_CheckedChanged);
            // 
            // edNazwa
            // 
            this.edNazwa.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edNazwa.Location = new System.Drawing.Point(115, 66);
            this.edNazwa.Name = "edNazwa";
            this.edNazwa.Size = new System.Drawing.Size(160, 20);
            this.edNazwa.TabIndex = 9;
            // 
            // cbNazwa
            // 
            this.cbNazwa.AutoSize = true;
            this.cbNazwa.Location = new System.Drawing.Point(13, 69);
            this.cbNazwa.Name = "cbNazwa";
            this.cbNazwa.Size = new System.Drawing.Size(57, 17);
            this.cbNazwa.TabIndex = 8;
            this.cbNazwa.Text = "nazwa";
            this.cbNazwa.UseVisualStyleBackColor = true;
            this.cbNazwa.CheckedChanged += new System.EventHandler(this.cbNazwa_CheckedChanged);
            // 
            // btAnuluj
            // 
            this.btAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btAnuluj.Location = new System.Drawing.Point(400, 233);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btAnuluj.TabIndex = 11;
            this.btAnuluj.Text = "anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZapisz.Location = new System.Drawing.Point(319, 233);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(75, 23);
            this.btZapisz.TabIndex = 12;
            this.btZapisz.Text = "zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.Location = new System.Drawing.Point(115, 93);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(35, 13);
            this.lbInfo.TabIndex = 15;
            this.lbInfo.Text = "label1";
            // 
            // kLinia2
            // 
            this.kLinia2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.kLinia2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.kLinia2.Location = new System.Drawing.Point(16, 152);
            this.kLinia2.Name = "kLinia2";
            this.kLinia2.Size = new System.Drawing.Size(458, 1);
            this.kLinia2.TabIndex = 13;
            this.kLinia2.TabStop = false;
            this.kLinia2.Text = "kLinia2";
            // 
            // cbZerujStany
            // 
            this.cbZerujStany.AutoSize = true;
            this.cbZerujStany.Location = new System.Drawing.Point(18, 65);
            this.cbZerujStany.Name = "cbZerujStany";
            this.cbZerujStany.Size = new System.Drawing.Size(76, 17);
            this.cbZerujStany.TabIndex = 17;
            this.cbZerujStany.Text = "zeruj stany";
            this.cbZerujStany.UseVisualStyleBackColor = true;
            // 
            // gbOpcje
            // 
            this.gbOpcje.Controls.Add(this.cbRoznice);
            this.gbOpcje.Controls.Add(this.cbZerujStany);
            this.gbOpcje.Location = new System.Drawing.Point(292, 3);
            this.gbOpcje.Name = "gbOpcje";
            this.gbOpcje.Size = new System.Drawing.Size(182, 119);
            this.gbOpcje.TabIndex = 18;
            this.gbOpcje.TabStop = false;
            // 
            // cbRoznice
            // 
            this.cbRoznice.AutoSize = true;
            this.cbRoznice.Location = new System.Drawing.Point(18, 33);
            this.cbRoznice.Name = "cbRoznice";
            this.cbRoznice.Size = new System.Drawing.Size(89, 17);
            this.cbRoznice.TabIndex = 18;
            this.cbRoznice.Text = "Tylko różnice";
            this.cbRoznice.UseVisualStyleBackColor = true;
            this.cbRoznice.CheckedChanged += new System.EventHandler(this.cbRoznice_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.edRegal);
            this.panel1.Controls.Add(this.cbRegal);
            this.panel1.Controls.Add(this.panFiltr);
            this.panel1.Controls.Add(this.gbOpcje);
            this.panel1.Controls.Add(this.kLinia2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 68);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(487, 159);
            this.panel1.TabIndex = 19;
            // 
            // edRegal
            // 
            this.edRegal.Location = new System.Drawing.Point(118, 10);
            this.edRegal.Name = "edRegal";
            this.edRegal.Size = new System.Drawing.Size(160, 20);
            this.edRegal.TabIndex = 21;
            // 
            // cbRegal
            // 
            this.cbRegal.AutoSize = true;
            this.cbRegal.Location = new System.Drawing.Point(16, 13);
            this.cbRegal.Name = "cbRegal";
            this.cbRegal.Size = new System.Drawing.Size(56, 17);
            this.cbRegal.TabIndex = 20;
            this.cbRegal.Text = "Regał";
            this.cbRegal.UseVisualStyleBackColor = true;
            this.cbRegal.CheckedChanged += new System.EventHandler(this.cbRegal_CheckedChanged);
            // 
            // panFiltr
            // 
            this.panFiltr.Controls.Add(this.edLokalizacja);
            this.panFiltr.Controls.Add(this.cbPrefiks);
            this.panFiltr.Controls.Add(this.edPrefiks);
            this.panFiltr.Controls.Add(this.edNazwa);
            this.panFiltr.Controls.Add(this.cbNazwa);
            this.panFiltr.Controls.Add(this.lbInfo);
            this.panFiltr.Controls.Add(this.cbLokalizacja);
            this.panFiltr.Location = new System.Drawing.Point(3, 36);
            this.panFiltr.Name = "panFiltr";
            this.panFiltr.Size = new System.Drawing.Size(283, 114);
            this.panFiltr.TabIndex = 19;
            // 
            // panData
            // 
            this.panData.Controls.Add(this.cbTylkoNiepoliczone);
            this.panData.Controls.Add(this.edData);
            this.panData.Controls.Add(this.cbData);
            this.panData.Dock = System.Windows.Forms.DockStyle.Top;
            this.panData.Location = new System.Drawing.Point(0, 0);
            this.panData.Name = "panData";
            this.panData.Size = new System.Drawing.Size(487, 68);
            this.panData.TabIndex = 20;
            // 
            // cbTylkoNiepoliczone
            // 
            this.cbTylkoNiepoliczone.AutoSize = true;
            this.cbTylkoNiepoliczone.Checked = true;
            this.cbTylkoNiepoliczone.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTylkoNiepoliczone.Location = new System.Drawing.Point(251, 24);
            this.cbTylkoNiepoliczone.Name = "cbTylkoNiepoliczone";
            this.cbTylkoNiepoliczone.Size = new System.Drawing.Size(110, 17);
            this.cbTylkoNiepoliczone.TabIndex = 8;
            this.cbTylkoNiepoliczone.Text = "tylko niepoliczone";
            this.cbTylkoNiepoliczone.UseVisualStyleBackColor = true;
            // 
            // edData
            // 
            this.edData.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.edData.Location = new System.Drawing.Point(117, 21);
            this.edData.Name = "edData";
            this.edData.Size = new System.Drawing.Size(100, 20);
            this.edData.TabIndex = 7;
            // 
            // cbData
            // 
            this.cbData.AutoSize = true;
            this.cbData.Location = new System.Drawing.Point(16, 24);
            this.cbData.Name = "cbData";
            this.cbData.Size = new System.Drawing.Size(88, 17);
            this.cbData.TabIndex = 6;
            this.cbData.Text = "data dodania";
            this.cbData.UseVisualStyleBackColor = true;
            this.cbData.CheckedChanged += new System.EventHandler(this.cbData_CheckedChanged);
            // 
            // cbTylkoNiezerowe
            // 
            this.cbTylkoNiezerowe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbTylkoNiezerowe.AutoSize = true;
            this.cbTylkoNiezerowe.Location = new System.Drawing.Point(16, 233);
            this.cbTylkoNiezerowe.Name = "cbTylkoNiezerowe";
            this.cbTylkoNiezerowe.Size = new System.Drawing.Size(103, 17);
            this.cbTylkoNiezerowe.TabIndex = 21;
            this.cbTylkoNiezerowe.Text = "Tylko niezerowe";
            this.cbTylkoNiezerowe.UseVisualStyleBackColor = true;
            // 
            // FmFiltrArt
            // 
            this.AcceptButton = this.btZapisz;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btAnuluj;
            this.ClientSize = new System.Drawing.Size(487, 268);
            this.Controls.Add(this.cbTylkoNiezerowe);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.panData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmFiltrArt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FmFiltrArt";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FmFiltrArt_KeyDown);
            this.gbOpcje.ResumeLayout(false);
            this.gbOpcje.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panFiltr.ResumeLayout(false);
            this.panFiltr.PerformLayout();
            this.panData.ResumeLayout(false);
            this.panData.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbPrefiks;
        private System.Windows.Forms.TextBox edPrefiks;
        private System.Windows.Forms.TextBox edLokalizacja;
        private System.Windows.Forms.CheckBox cbLokalizacja;
        private System.Windows.Forms.TextBox edNazwa;
        private System.Windows.Forms.CheckBox cbNazwa;
        private System.Windows.Forms.Button btAnuluj;
        private System.Windows.Forms.Button btZapisz;
        private Komponenty.kLinia kLinia2;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.CheckBox cbZerujStany;
        private System.Windows.Forms.GroupBox gbOpcje;
        private System.Windows.Forms.CheckBox cbRoznice;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panData;
        private System.Windows.Forms.DateTimePicker edData;
        private System.Windows.Forms.CheckBox cbData;
        private System.Windows.Forms.CheckBox cbTylkoNiepoliczone;
        private System.Windows.Forms.TextBox edRegal;
        private System.Windows.Forms.CheckBox cbRegal;
        private System.Windows.Forms.Panel panFiltr;
        private System.Windows.Forms.CheckBox cbTylkoNiezerowe;
    }
}
