/*
 * Lets the user pick which of the passed column names to export, and remembers the choice between
 * runs in the file remkol.dat. On load, names listed in that file appear checked. On save, the
 * checked names are written back one per line and collected into LColumnChecked, and the dialog
 * closes with OK.
 */
using SelroTro.Ogolne;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SelroTro.RemanentRynek
{
    public partial class FmWyborKolumnEksportCz : Form
    {
        private List<string> _lColumnChecked;
        private readonly List<string> _lColumn;
        private CLKomunikaty Texts;

        public List<string> LColumnChecked
        {

            get { return _lColumnChecked; }
            set { _lColumnChecked = value; }
        }

        public FmWyborKolumnEksportCz(List<string> lColumn)
        {
            InitializeComponent();
            Texts = new CLKomunikaty();
            // Starts empty, so after Cancel LColumnChecked holds no names.
            _lColumnChecked = new List<string>();
            btnCancel.Text = ProfiResource.Anuluj;
            btnSave.Text = ProfiResource.Zapisz;
            _lColumn = lColumn;
        }

        private void FmWyborKolumnEksportCz_Load(object sender, EventArgs e)
        {
            var lCheckedColumn = new List<string>();
            try
            {
                // The relative path is resolved against the process's current directory; if the
                // file is missing or unreadable, the empty catch leaves every column unchecked.
                var baseStream = new System.IO.StreamReader("remkol.dat");
                while (!baseStream.EndOfStream)
                    lCheckedColumn.Add(baseStream.ReadLine());
                baseStream.Close();
            }
            catch
            { }

            // Rows follow the order of the constructor's list, not the order of the file.
            foreach (string column in _lColumn)
            {
                if (lCheckedColumn.Contains(column))
                    clbColumn.Items.Add(column, true);
                else
                    clbColumn.Items.Add(column, false);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Passing false overwrites the file, so only the latest selection is kept.
            var baseStream = new System.IO.StreamWriter("remkol.dat", false);
            foreach (string item in clbColumn.CheckedItems)
            {
                _lColumnChecked.Add(item);
                baseStream.WriteLine(item);
            }
            DialogResult = DialogResult.OK;
            baseStream.Close();
        }
    }
}
