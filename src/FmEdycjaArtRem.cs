/*
 * Edits the counted stock quantity of one article in an inventory count, keeping two linked fields
 * in step: the count and its difference from the stock-minus-issues figure passed in. The caller
 * reads the results through ZwrocIlosc, ZwrocRoznice and ZwrocUwagi after ShowDialog returns.
 * Saving is refused while the count is below the reserved quantity. The history button opens a
 * history window for the snapshot record, looking up its id first when none was given, and passes
 * along the values the dialog opened with.
 */
using SelroTro.FormatkiOgolne;
using SelroTro.Ogolne;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Zwrotnica;

namespace SelroTro.RemanentRynek
{
    public partial class FmEdycjaArtRem : Form
    {
        CLKomunikaty Teksty;
        /// <summary>
        /// Baseline subtracted from the count to give the difference; e.g. count 12 and baseline 10
        /// give difference 2, and entering difference -3 sets the count to 7.
        /// </summary>
        decimal StanMinusWz;
        /// <summary>
        /// Snapshot record id; 0 means not yet known, and btHistoria_Click then reads it and keeps
        /// it.
        /// </summary>
        int rs_id;

        /// <summary>
        /// Field values as they were when the dialog opened, keyed by field name, handed to the
        /// history window.
        /// </summary>
        Dictionary<string, string> slownik;

        int art_id;
        int nr_magazynu;
        int mig_id;
        decimal Stan;
        /// <summary>
        /// Lower bound for the counted quantity, checked on save.
        /// </summary>
        decimal StanRZ;
        decimal StanCalk;

        public FmEdycjaArtRem(string artykul, decimal stan, decimal stan_minus_wz,int _rs_id, int _art_id, int _nr_mag, int _mig_id, string uwagi,decimal stan_rz,decimal stan_calk)
        {
            InitializeComponent();
            Teksty = new CLKomunikaty();
            StanMinusWz = stan_minus_wz;
            lbPrefiksIndeks.Text = artykul;
            edIlosc.Value = stan;
            edRoznica.Value = stan - stan_minus_wz;
            edUwagi.Text = uwagi;
            btAnuluj.Text = ProfiResource.Anuluj;
            btZapisz.Text = ProfiResource.Zapisz;

            btHistoria.Text = Teksty.ZwrocTekst(134); //"Historia");

            lbIlosc.Text = Teksty.ZwrocTekst(912) + ":"; //Ilosc stwierdzona
            lbUwagi.Text = ProfiResource.Uwagi + ":";
            lbRoznica.Text = Teksty.ZwrocTekst(943) + ":"; //Roznica
            lbStanMinusOpis.Text = Teksty.ZwrocTekst(913) + ":"; //Stan BS - WZ  
            lbStanMinusWz.Text = stan_minus_wz.ToString();
            rs_id = _rs_id;

            art_id = _art_id;
            nr_magazynu = _nr_mag;
            mig_id = _mig_id;
            Stan = stan;
            StanRZ = stan_rz;
            StanCalk = stan_calk;

            slownik = new Dictionary<string, string>();
            slownik["stan_stwierdzony"] = stan.ToString();
            // Count minus StanMinusWz, as edRoznica holds it.
            slownik["roznica"] = (stan - stan_minus_wz).ToString();
            slownik["uwagi"] = uwagi;


            this.Text = Teksty.ZwrocTekst(252);
            // Focus starts on the count field.
            this.ActiveControl = edIlosc;
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
                DialogResult = DialogResult.Cancel;
                Close();
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            // E.g. with StanRZ 5, a count of 4 shows a warning and keeps the dialog open with no
            // result set.
            if (edIlosc.Value < StanRZ)
            {
                Teksty.Uwaga("Stan stwierdzony nie może być mniejszy niż stan RZ. Proszę uporządkować rezerwacje");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Read after ShowDialog; returns whatever the field holds, also after Cancel.
        /// </summary>
        public decimal ZwrocIlosc()
        {
            return edIlosc.Value;
        }
        public decimal ZwrocRoznice()
        {
            return edRoznica.Value;
        }

        public string ZwrocUwagi()
        {
            return edUwagi.Text;
        }


        private void FmEdycjaArtRem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape anywhere on the form cancels, since KeyPreview lets the form see keys
                // before its controls.
                btAnuluj_Click(null, null);
            }
        }

        private void edIlosc_Leave(object sender, EventArgs e)
        {
            // Recomputes the difference from the count, so the count wins whenever its field is
            // left.
            edRoznica.Value = edIlosc.Value - StanMinusWz;
        }
        
        /// <summary>
        /// Inverse of edIlosc_Leave; a difference that would make the count negative is rejected
        /// and focus is sent back, leaving the count unchanged.
        /// </summary>
        private void edRoznica_Leave(object sender, EventArgs e)
        {
            decimal ilosc = edRoznica.Value + StanMinusWz;
            if (ilosc < 0)
            {
                Teksty.Uwaga(553); //"Roznica nie może być mniejsza od 0");
                this.ActiveControl = edRoznica;
                return;
            }
            edIlosc.Value = ilosc;
        }

        private void edRoznica_Enter(object sender, EventArgs e)
        {
            // Selects the text so typing replaces the value.
            edRoznica.Select(0, 10);
        }

        private void edIlosc_Enter(object sender, EventArgs e)
        {
            edIlosc.Select(0, 10);
        }

        private void edIlosc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Syncs the difference before saving, since Enter saves without the field losing
                // focus.
                edIlosc_Leave(null, null);
                btZapisz_Click(null, null);
            }
        }

        private void edRoznica_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // A negative count leaves the two fields out of step; it is not saved then.
                edRoznica_Leave(null, null);
                if (edIlosc.Value - StanMinusWz == edRoznica.Value)
                    btZapisz_Click(null, null);
            }
        }

        private void edUwagi_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the remarks box triggers a save attempt.
                btZapisz_Click(null, null);
            }
        }

        private void btHistoria_Click(object sender, EventArgs e)
        {
            // The looked-up id is stored, so later clicks skip the lookup.
            if (rs_id == 0)
            {
                ZWRemanent remanent = new ZWRemanent();
                rs_id = remanent.OdczytajRS_ID(art_id, nr_magazynu, mig_id);
            }

            using (FmHistoria fh = new FmHistoria("REMANENT_SNAPSHOT", rs_id,slownik))
                fh.ShowDialog();

        }
    }
}
