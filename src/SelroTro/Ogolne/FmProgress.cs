using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.Ogolne
{
    /// <summary>
    /// Small window with a text, a progress bar and a Cancel button, shown while a long loop
    /// runs on the window thread. Pokaz and Krok let pending window messages through, so the
    /// window paints and Cancel can be clicked; the loop reads Anuluj.
    /// </summary>
    public class FmProgress : Form
    {
        private Label lbTekst;
        private ProgressBar pbPostep;
        private Button btAnuluj;

        /// <summary>
        /// iloscKrokow is the bar's maximum; every Krok moves it by krok.
        /// </summary>
        public FmProgress(string tekst, int iloscKrokow, int krok)
        {
            InitializeComponent();

            lbTekst.Text = tekst;
            btAnuluj.Text = ProfiResource.Anuluj;
            pbPostep.Minimum = 0;
            pbPostep.Maximum = Math.Max(iloscKrokow, 0);
            pbPostep.Step = krok;
            pbPostep.Value = 0;
        }

        /// <summary>
        /// True once the user has pressed Cancel.
        /// </summary>
        public bool Anuluj { get; private set; }

        /// <summary>
        /// Shows the window without blocking the caller.
        /// </summary>
        public void Pokaz()
        {
            Show();
            Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Moves the bar one step on; it stops at the maximum.
        /// </summary>
        public void Krok()
        {
            pbPostep.PerformStep();
            Application.DoEvents();
        }

        public void ZmienTekst(string tekst)
        {
            lbTekst.Text = tekst;
            lbTekst.Refresh();
        }

        public void Zamknij()
        {
            Close();
            Dispose();
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            Anuluj = true;
            btAnuluj.Enabled = false;
        }

        private void InitializeComponent()
        {
            this.lbTekst = new Label();
            this.pbPostep = new ProgressBar();
            this.btAnuluj = new Button();
            this.SuspendLayout();
            // 
            // lbTekst
            // 
            this.lbTekst.AutoEllipsis = true;
            this.lbTekst.Location = new Point(12, 12);
            this.lbTekst.Name = "lbTekst";
            this.lbTekst.Size = new Size(336, 20);
            this.lbTekst.TabIndex = 0;
            // 
            // pbPostep
            // 
            this.pbPostep.Location = new Point(12, 38);
            this.pbPostep.Name = "pbPostep";
            this.pbPostep.Size = new Size(336, 20);
            this.pbPostep.TabIndex = 1;
            // 
            // btAnuluj
            // 
            this.btAnuluj.Location = new Point(273, 68);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new Size(75, 23);
            this.btAnuluj.TabIndex = 2;
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Click += new EventHandler(this.btAnuluj_Click);
            // 
            // FmProgress
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(360, 103);
            this.ControlBox = false;
            this.Controls.Add(this.lbTekst);
            this.Controls.Add(this.pbPostep);
            this.Controls.Add(this.btAnuluj);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Proszę czekać...";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
