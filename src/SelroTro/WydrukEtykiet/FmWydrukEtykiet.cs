/*
 * Shows an article's label (prefix-index, name, retail price with currency symbol, barcode) and
 * prints it as many times as edIlosc says. WybranyArtykul stores the article and fills the
 * preview. btDrukuj_Click builds ZPL from the same fields, writes it as a file and sets
 * DialogResult to OK. Cena runs its currency query on every call, so the preview and the print
 * each read the symbol.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.WydrukEtykiet
{
    /// <summary>
    /// Prints an article's label on the Zebra printer: the ZPL label is written as a file into
    /// the printer's folder (CLOgolne.Drukarka_Zebra).
    /// </summary>
    public class FmWydrukEtykiet : Form
    {
        private readonly Label lbEtykieta = new Label { Name = "lbEtykieta", Dock = DockStyle.Fill, Font = new Font("Microsoft Sans Serif", 12F) };
        private readonly NumericUpDown edIlosc = new NumericUpDown { Name = "edIlosc", Minimum = 1, Maximum = 999, Value = 1, Width = 60 };
        private readonly Button btDrukuj = new Button { Name = "btDrukuj" };
        private readonly Button btAnuluj = new Button { Name = "btAnuluj", Text = ProfiResource.Anuluj, DialogResult = DialogResult.Cancel };
        private CLArtykul artykul;

        public FmWydrukEtykiet(object par)
        {
            CLKomunikaty teksty = new CLKomunikaty();
            Text = teksty.ZwrocTekst(589);
            btDrukuj.Text = teksty.ZwrocTekst(589);
            ClientSize = new Size(420, 200);
            StartPosition = FormStartPosition.CenterScreen;
            // RightToLeft places the first control added on the right, so the row reads from the
            // left: caption, quantity, print, cancel.
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            przyciski.Controls.Add(btAnuluj);
            przyciski.Controls.Add(btDrukuj);
            przyciski.Controls.Add(edIlosc);
            przyciski.Controls.Add(new Label { Text = teksty.ZwrocTekst(234) + ":", AutoSize = true });
            Controls.Add(lbEtykieta);
            Controls.Add(przyciski);
            AcceptButton = btDrukuj;
            CancelButton = btAnuluj;
            ActiveControl = edIlosc;
            // Selecting the starting 1 when the form is shown lets a typed quantity replace it
            // instead of adding to it.
            Shown += (s, e) => edIlosc.Select(0, edIlosc.Text.Length);
            btDrukuj.Click += btDrukuj_Click;
        }

        /// <summary>
        /// The article of the label, printed with its barcode as it is.
        /// </summary>
        public void WybranyArtykul(CLArtykul artykul)
        {
            // This must run before printing, because btDrukuj_Click reads artykul.
            this.artykul = artykul;
            lbEtykieta.Text = artykul.PrefiksIndeks + "\n" + artykul.Nazwa + "\n" + Cena() + "\n" + artykul.KodKreskowy;
        }

        private string Cena()
        {
            // Wartosc returns null when the currency has no row, and null concatenates as nothing,
            // so 12.5 becomes "12.50 " with no symbol.
            object symbol = Polaczenie.Wartosc("select symbol from waluty where nr_waluty = @p0", artykul.NrWalutyCenyDetalicznej);
            return artykul.CenaDetaliczna.ToString("0.00", CultureInfo.InvariantCulture) + " " + symbol;
        }

        private void btDrukuj_Click(object sender, EventArgs e)
        {
            // ^CI28 selects UTF-8, which matches File.WriteAllText's default encoding, so Polish
            // letters print. ^PQ repeats the label edIlosc.Value times (1 to 999).
            string zpl = "^XA\n^CI28\n" +
                "^FO20,20^A0N,32,32^FD" + artykul.PrefiksIndeks + "^FS\n" +
                "^FO20,60^A0N,24,24^FD" + artykul.Nazwa + "^FS\n" +
                "^FO20,95^A0N,28,28^FD" + Cena() + "^FS\n" +
                "^FO20,135^BY2^BCN,70,Y,N,N^FD" + artykul.KodKreskowy + "^FS\n" +
                "^PQ" + edIlosc.Value + "\n^XZ\n";
            Directory.CreateDirectory(CLOgolne.Drukarka_Zebra);
            // The millisecond timestamp in the file name keeps two prints of the same article from
            // overwriting each other.
            File.WriteAllText(Path.Combine(CLOgolne.Drukarka_Zebra, "etykieta_" + artykul.Art_id + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".zpl"), zpl);
            DialogResult = DialogResult.OK;
        }
    }
}
