/*
 * Shows a modal dialog for filtering articles and turns the ticked criteria into a SQL condition
 * over the aliases m and a, plus a few option flags. The constructor loads captions, matches each
 * edit box to its checkbox and lays the form out for one of two modes chosen by the kasowanie
 * flag. On save, btZapisz_Click checks the ticked fields, builds filtr and closes with OK. The
 * caller then reads the results through the Zwroc* methods, which read the control state directly.
 */
using System;
using System.Windows.Forms;

namespace SelroTro.RemanentRynek
{
    public partial class FmFiltrArt : Form
    {
        SelroTro.Ogolne.CLKomunikaty Teksty;
        /// <summary>
        /// Stays empty until a save gets past field validation, so ZwrocFiltr returns an empty
        /// string if the dialog was cancelled before that.
        /// </summary>
        String filtr = "";
        /// <summary>
        /// Set once in the constructor. In this mode the date and uncounted options count as chosen
        /// criteria, and a different confirmation question is asked.
        /// </summary>
        bool Kasowanie;
        public FmFiltrArt(bool kasowanie) 
        {
            InitializeComponent();
            Kasowanie = kasowanie;
            Teksty = new SelroTro.Ogolne.CLKomunikaty();
            Text = Teksty.ZwrocTekst(906);
            cbPrefiks.Text = Teksty.ZwrocTekst(140);
            cbLokalizacja.Text = Teksty.ZwrocTekst(687);
            cbNazwa.Text = SelroTro.Ogolne.ProfiResource.Nazwa;
            btZapisz.Text = Teksty.ZwrocTekst(110);
            btAnuluj.Text = SelroTro.Ogolne.ProfiResource.Anuluj;
            lbInfo.Text = Teksty.ZwrocTekst(944);
            cbData.Text = Teksty.ZwrocTekst(1892);
            cbTylkoNiepoliczone.Text = Teksty.ZwrocTekst(1893);
            cbZerujStany.Text = Teksty.ZwrocTekst(1672);

            // Each handler is called with null arguments only to match its edit box's Enabled
            // state to the checkbox's initial state; the handlers ignore sender and e.
            cbLokalizacja_CheckedChanged(null, null);
            cbPrefiks_CheckedChanged(null, null);
            cbNazwa_CheckedChanged(null, null);
            cbData_CheckedChanged(null, null);
            cbRegal_CheckedChanged(null, null);

            cbRoznice.Visible = false;
            cbRegal.Visible = false; edRegal.Visible = false;  
            // Moves the filter fields up to the options group's top, filling the space left by the
            // hidden Regał row.
            panFiltr.Top = gbOpcje.Top;

            if (kasowanie) 
            {
                gbOpcje.Enabled = false; Text = Teksty.ZwrocTekst(910);
                cbTylkoNiezerowe.Visible = false;
            }
            else
            {
                panData.Visible = false;
                // 68 is panData's designer height, so the window shrinks by exactly the hidden
                // date strip.
                Height=Height - 68;
            }
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            bool wybrane = false;    
            if (cbLokalizacja.Checked)
            {
                // An empty value or a lone "*" would match every location, so it is rejected and
                // focus moves back to the field.
                if (edLokalizacja.Text.Trim() == "" || edLokalizacja.Text.Trim() == "*")
                {
                    Teksty.Uwaga(900); ActiveControl = edLokalizacja;return;
                }
                wybrane = true;
            }

            if(cbPrefiks.Checked)
            {
                if (edPrefiks.Text.Trim().Length < 2)
                {
                    Teksty.Uwaga(901); ActiveControl = edPrefiks; return;
                }
                wybrane = true;
            }

            if (cbNazwa.Checked)
            {
                // The length check alone already rejects an empty value and "*"; a name pattern
                // needs at least three characters after trimming.
                if (edNazwa.Text.Trim() == "" || edNazwa.Text.Trim() == "*" || edNazwa.Text.Trim().Length <3)
                {
                    Teksty.Uwaga(902); ActiveControl = edNazwa; return;
                }
                wybrane = true;
            }

            // Starting with 1=1 lets every ticked criterion be appended with " and" without
            // tracking which one comes first.
            filtr = " (1=1 ";
            if (cbLokalizacja.Checked)
            {
                filtr += " and m.lokalizacja like '" + edLokalizacja.Text.Replace("'", "''") + "'";
                wybrane = true;
            }

            if (cbRegal.Checked)
            {
                filtr += " and m.lokalizacja_strefa='" + edRegal.Text.Replace("'", "''") + "'";
                wybrane = true;
            }
            
            if (cbPrefiks.Checked) 
            {
                // Spaces are removed and commas become quote separators, so "AB, CD" yields " and
                // a.prefiks in ('AB','CD') "; single quotes in the input are doubled.
                filtr += " and a.prefiks in ('" + edPrefiks.Text.Replace("'", "''").Replace(" ", "").Replace(",","','") + "') " ; wybrane = true; 
            }
            if (cbNazwa.Checked) 
            {
                // * becomes the SQL wildcard %, so "KAB*" gives like 'KAB%'.
                filtr += " and a.nazwa like '" + edNazwa.Text.Replace("'", "''").Replace("*","%") + "'"; wybrane = true; 
            }
            filtr += ")";
            // The date and uncounted options are not written into filtr. They count as a chosen
            // criterion only in kasowanie mode, and since cbTylkoNiepoliczone starts checked, that
            // mode usually skips the question below.
            if (cbData.Checked && Kasowanie) { wybrane = true; }

            if (cbTylkoNiepoliczone.Checked && Kasowanie) { wybrane = true; }

            // With no criterion chosen, the user must answer Yes; any other answer keeps the
            // dialog open.
            if (!wybrane)
            {
                if (Kasowanie)
                {
                    if (Teksty.Pytanie(1969) != DialogResult.Yes) return;
                }
                else
                {
                    if (Teksty.Pytanie(1968) != DialogResult.Yes) return;
                }
            }
            DialogResult = DialogResult.OK; Close();
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult=DialogResult.Cancel; Close();
        }

        private void cbPrefiks_CheckedChanged(object sender, EventArgs e)
        {
            if (cbPrefiks.Checked) edPrefiks.Enabled = true; else edPrefiks.Enabled = false;
        }

        private void cbLokalizacja_CheckedChanged(object sender, EventArgs e)
        {
            if (cbLokalizacja.Checked) edLokalizacja.Enabled = true; else edLokalizacja.Enabled = false;
        }

        private void cbNazwa_CheckedChanged(object sender, EventArgs e)
        {
            if (cbNazwa.Checked) edNazwa.Enabled = true; else edNazwa.Enabled = false;
        }

        public String ZwrocFiltr()
        {
            // Turns any remaining * into %, for example in the location pattern; the name pattern
            // has already been converted.
            return filtr.Replace("*", "%");
        }

        private void FmFiltrArt_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so these keys reach the form before the focused control handles
            // them.
            if (e.KeyCode == Keys.Return) btZapisz_Click(null, null);
            if (e.KeyCode == Keys.Escape) btAnuluj_Click(null, null);
        }

        public bool ZwrocRoznice()
        {
            return cbRoznice.Checked;

        }
        public bool ZwrocZerowanie()
        {
            return cbZerujStany.Checked;
        }
        public DateTime ZwrocDate()
        {
            // DateTime.MinValue means that no date filter was chosen.
            if (cbData.Checked) return edData.Value; return DateTime.MinValue;
        }

        public bool ZwrocTylkoNiepoliczone()
        {
            return cbTylkoNiepoliczone.Checked;
        }

        public bool ZwrocTylkoNiezerowe()
        {
            return cbTylkoNiezerowe.Checked;
        }

      
        private void cbData_CheckedChanged(object sender, EventArgs e)
        {
            if (cbData.Checked) edData.Enabled = true; else edData.Enabled = false;
        }



        private void cbRegal_CheckedChanged(object sender, EventArgs e)
        {
            if (cbRegal.Checked) edRegal.Enabled = true; else edRegal.Enabled = false;
        }

        private void cbRoznice_CheckedChanged(object sender, EventArgs e)
        {
            // After unticking, zeruj stany is forced on and locked, so ZwrocZerowanie returns true
            // until differences are ticked again.
            if (cbRoznice.Checked) cbZerujStany.Enabled = true; else { cbZerujStany.Enabled = false; cbZerujStany.Checked = true; }
        }
    }
}
