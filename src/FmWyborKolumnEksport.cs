/*
 * Lets the user pick which of the given column names to export and remembers the choice between
 * runs in remkol.dat in the working directory. On load, each line of that file that equals a
 * column name marks that column checked; a missing or unreadable file leaves every column
 * unchecked. Saving overwrites the file with the checked names in list order and collects them
 * into LKolumnChecked before returning OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SelroTro.Ogolne;

namespace SelroTro.RemanentRynek
{
    public partial class FmWyborKolumnEksport : Form
    {
        /// <summary>
        /// Filled only by btZapisz_Click, so it stays empty when the dialog is cancelled.
        /// </summary>
        private List<string> _lKolumnChecked;
        private List<string> _lKolumn;
        private CLKomunikaty Teksty;

        /// <summary>
        /// The caller reads this after the dialog returns DialogResult.OK.
        /// </summary>
        public List<string> LKolumnChecked
        {
            get { return _lKolumnChecked; }
            set { _lKolumnChecked = value; }
        }

        public FmWyborKolumnEksport(List<string> lKolumn)
        {
            InitializeComponent();
            Teksty = new CLKomunikaty();
            _lKolumnChecked = new List<string>();

            //Tłumaczenie formatki
            btAnuluj.Text = ProfiResource.Anuluj;
            btZapisz.Text = ProfiResource.Zapisz;

            _lKolumn = lKolumn;
        }

        private void FmWyborKolumnEksport_Load(object sender, EventArgs e)
        {
            List<string> lKolumnZapisane = new List<string>();
            //Ewentualne pobranie wcześniej zapisanych ustawień///////////////////////////////

            try
            {
                StreamReader rKolumny = new StreamReader("remkol.dat");
                while (!rKolumny.EndOfStream)
                {
                    // Each line holds one column name; the later Contains check is an exact,
                    // case-sensitive match.
                    lKolumnZapisane.Add(rKolumny.ReadLine());
                }
                rKolumny.Close();
            }
            catch
            {
            }

            // Items follow the order of the list passed in, not the order saved in the file.
            foreach (var kolumna in _lKolumn)
            {
                if (lKolumnZapisane.Contains(kolumna))
                {
                    clbKolumny.Items.Add(kolumna, true);
                }
                else
                {
                    clbKolumny.Items.Add(kolumna, false);
                }
            }

        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            // false means the file is overwritten, so unchecked columns drop out of the saved
            // choice.
            StreamWriter sKolumny = new StreamWriter("remkol.dat", false);
            foreach (string item in clbKolumny.CheckedItems)
            {
                _lKolumnChecked.Add(item);
                sKolumny.WriteLine(item);
            }
            this.DialogResult = DialogResult.OK;
            sKolumny.Close();
        }
    }
}
