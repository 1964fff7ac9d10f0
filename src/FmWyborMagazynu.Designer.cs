namespace SelroTro.RemanentRynek
{
    partial class FmWyborMagazynu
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
            this.btAnuluj = new System.Windows.Forms.Button();
            this.btWybierz = new System.Windows.Forms.Button();
            this.cbMagazyn = new System.Windows.Forms.ComboBox();
            this.lbMagazyn = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btAnuluj);
            this.panel1.Controls.Add(this.btWybierz);
            this.panel1.Controls.Add(this.cbMagazyn);
            this.panel1.Controls.Add(this.lbMagazyn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(224, 92);
            this.panel1.TabIndex = 0;
            // 
            // btAnuluj
            // 
            this.btAnuluj.Location = new System.Drawing.Point(117, 57);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(93, 23);
            this.btAnuluj.TabIndex = 3;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // btWybierz
            // 
            this.btWybierz.Location = new System.Drawing.Point(16, 57);
            this.btWybierz.Name = "btWybierz";
            this.btWybierz.Size = new System.Drawing.Size(95, 23);
            this.btWybierz.TabIndex = 2;
            this.btWybierz.Text = "Wybierz";
            this.btWybierz.UseVisualStyleBackColor = true;
            this.btWybierz.Click += new System.EventHandler(this.btWybierz_Click);
            // 
            // cbMagazyn
            // 
            this.cbMagazyn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMagazyn.Location = new System.Drawing.Point(16, 30);
            this.cbMagazyn.Name = "cbMagazyn";
            this.cbMagazyn.Size = new System.Drawing.Size(194, 21);
            this.cbMagazyn.TabIndex = 1;
            // 
            // lbMagazyn
            // 
            this.lbMagazyn.AutoSize = true;
            this.lbMagazyn.Location = new System.Drawing.Point(13, 14);
            this.lbMagazyn.Name = "lbMagazyn";
            this.lbMagazyn.Size = new System.Drawing.Size(91, 13);
            this.lbMagazyn.TabIndex = 0;
            this.lbMagazyn.Text = "Wyberz magazyn:";
            // 
            // FmWyborMagazynu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(224, 92);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmWyborMagazynu";
            this.Text = "Wybierz magazyn";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbMagazyn;
        private System.Windows.Forms.ComboBox cbMagazyn;
        private System.Windows.Forms.Button btAnuluj;
        private System.Windows.Forms.Button btWybierz;
    }
}
