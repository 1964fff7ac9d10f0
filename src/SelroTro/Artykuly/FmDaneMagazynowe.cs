using System.Drawing;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;

namespace SelroTro.Artykuly
{
    /// <summary>
    /// An article's warehouse data, with its location open for change.
    /// </summary>
    public class FmDaneMagazynowe : Form
    {
        private readonly TextBox edLokalizacja = new TextBox { Name = "edLokalizacja", Width = 200 };
        private readonly Button btZapisz = new Button { Name = "btZapisz", Text = ProfiResource.Zapisz, DialogResult = DialogResult.OK };
        private readonly Button btAnuluj = new Button { Name = "btAnuluj", Text = ProfiResource.Anuluj, DialogResult = DialogResult.Cancel };
        /// <summary>
        /// Kept so that a cancelled window returns the old location.
        /// </summary>
        private readonly CLDaneMagazynowe dane;

        public FmDaneMagazynowe(CLArtykul artykul, CLDaneMagazynowe dane, int filia, CLArtykul.Tryb tryb)
        {
            this.dane = dane;
            CLKomunikaty teksty = new CLKomunikaty();
            Text = "Dane magazynowe: " + artykul.Prefiks + " " + artykul.Indeks;
            ClientSize = new Size(360, 250);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;

            // The table has two columns, so each Dodaj call fills exactly one row: a description
            // label, then its control.
            TableLayoutPanel tabela = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            Dodaj(tabela, ProfiResource.Nazwa, new Label { Text = artykul.Nazwa, AutoSize = true });
            Dodaj(tabela, teksty.ZwrocTekst(746), new Label { Text = dane.NrMagazynu + " " + dane.NazwaMagazynu, AutoSize = true });
            Dodaj(tabela, teksty.ZwrocTekst(215), new Label { Text = dane.StanCalkowity.ToString("0.###"), AutoSize = true });
            Dodaj(tabela, teksty.ZwrocTekst(195), new Label { Text = dane.StanWz.ToString("0.###"), AutoSize = true });
            Dodaj(tabela, teksty.ZwrocTekst(713), new Label { Text = dane.StanRezerwacji.ToString("0.###"), AutoSize = true });
            Dodaj(tabela, "Strefa", new Label { Text = dane.Strefa, AutoSize = true });
            Dodaj(tabela, "Regał", new Label { Text = dane.Regal, AutoSize = true });
            Dodaj(tabela, teksty.ZwrocTekst(687), edLokalizacja);
            edLokalizacja.Text = dane.Lokalizacja;

            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            przyciski.Controls.Add(btAnuluj);
            przyciski.Controls.Add(btZapisz);
            Controls.Add(tabela);
            Controls.Add(przyciski);
            // Enter saves and Esc cancels, with the cursor starting in the location field.
            AcceptButton = btZapisz;
            CancelButton = btAnuluj;
            ActiveControl = edLokalizacja;
        }

        private static void Dodaj(TableLayoutPanel tabela, string opis, Control kontrolka)
        {
            tabela.Controls.Add(new Label { Text = opis, AutoSize = true });
            tabela.Controls.Add(kontrolka);
        }

        /// <summary>
        /// The location entered when the window is saved; the old one when it is cancelled.
        /// </summary>
        public string ZwrocLokalizacje()
        {
            // Any result other than OK, including closing the window, returns the unchanged
            // location. A saved location is trimmed and may be empty.
            return DialogResult == DialogResult.OK ? edLokalizacja.Text.Trim() : dane.Lokalizacja;
        }
    }
}
