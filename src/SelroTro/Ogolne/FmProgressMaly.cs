/*
 * A fixed "please wait" window with a moving marquee bar and no buttons; the caller calls Pokaz
 * before a long call on the window thread and Zamknij after it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.Ogolne
{
    /// <summary>
    /// Small "please wait" window shown while one long call runs on the window thread.
    /// </summary>
    public class FmProgressMaly : Form
    {
        private Label lbTekst;
        private ProgressBar pbPostep;

        public FmProgressMaly()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the window without blocking the caller and lets it paint before the caller goes
        /// on with its work.
        /// </summary>
        public void Pokaz()
        {
            Show();
            Refresh();
            // Without this the window stays unpainted until the blocking call returns.
            Application.DoEvents();
        }

        public void Zamknij()
        {
            Close();
            Dispose();
        }

        private void InitializeComponent()
        {
            this.lbTekst = new Label();
            this.pbPostep = new ProgressBar();
            this.SuspendLayout();
            // 
            // lbTekst
            // 
            this.lbTekst.Location = new Point(12, 10);
            this.lbTekst.Name = "lbTekst";
            this.lbTekst.Size = new Size(216, 18);
            this.lbTekst.TabIndex = 0;
            this.lbTekst.Text = "Proszę czekać...";
            this.lbTekst.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pbPostep
            // 
            this.pbPostep.Location = new Point(12, 32);
            this.pbPostep.MarqueeAnimationSpeed = 50;
            this.pbPostep.Name = "pbPostep";
            this.pbPostep.Size = new Size(216, 14);
            this.pbPostep.Style = ProgressBarStyle.Marquee;
            this.pbPostep.TabIndex = 1;
            // 
            // FmProgressMaly
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(240, 56);
            this.ControlBox = false;
            this.Controls.Add(this.lbTekst);
            this.Controls.Add(this.pbPostep);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FmProgressMaly";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
