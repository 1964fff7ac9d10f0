using System;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;

namespace SelroTro.RemanentRynek
{
    public partial class FmWyborMagazynu : Form
    {
        public int nrMagazynu;

        public FmWyborMagazynu()
        {
            InitializeComponent();
            this.CenterToScreen();
            ZaladujMagazyny();
        }

        private void ZaladujMagazyny()
        {
            // Key is the warehouse number and Value is the name shown.
            cbMagazyn.DataSource = new BindingSource(MagazynyDostepne.ZwrocMagazynyNazwa(true),null);
            cbMagazyn.DisplayMember = "Value";
            cbMagazyn.ValueMember = "Key";
            
        }


        private void btWybierz_Click(object sender, EventArgs e)
        {
            // SelectedValue is unboxed, so Key must be an int; with no warehouse to choose the user
            // is told so. nrMagazynu is set only on this path.
            if (cbMagazyn.SelectedValue == null)
            {
                MessageBox.Show("Nie wybrano magazynu", "Informacja", MessageBoxButtons.OK);
                return;
            }
            nrMagazynu = (int)cbMagazyn.SelectedValue;
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

    }
}
