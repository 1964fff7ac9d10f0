using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using SelroTro.Artykuly;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.Dokumenty
{
    /// <summary>
    /// A document's items, to view or edit. In edit and REMANENT mode it adds an article (FmArtykuly)
    /// with quantity and price, deletes an item and saves the document; in view mode it only shows them.
    /// </summary>
    public class FmPozycje : Form
    {
        private readonly CLDokumentBase dokument;
        private readonly DataTable pozycje;
        private readonly CLKomunikaty teksty = new CLKomunikaty();
        private readonly Label lbNaglowek = new Label { Name = "lbNaglowek", Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Label lbPodglad = new Label { Name = "lbPodglad", Dock = DockStyle.Top, Height = 20, ForeColor = Color.Red, Visible = false,
            Text = "Dokument edytuje inny użytkownik - otwarty tylko do podglądu." };
        private readonly Label lbWartosc = new Label { Name = "lbWartosc", AutoSize = true, Padding = new Padding(0, 6, 20, 0) };
        private readonly ContainerListView tvPozycje = new ContainerListView { Name = "tvPozycje", Dock = DockStyle.Fill };
        private readonly Button btDodaj = new Button { Name = "btDodaj", Text = "Dodaj" };
        private readonly Button btUsun = new Button { Name = "btUsun", Text = ProfiResource.Usun };
        private readonly Button btZapisz = new Button { Name = "btZapisz", Text = ProfiResource.Zapisz };
        private readonly Button btZamknij = new Button { Name = "btZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        public FmPozycje(CLDokumentBase dokument, FmDokumenty.TrybDokumentow tryb, bool zmiana_podgladu, bool korekta, bool remanent, bool zwrot)
        {
            this.dokument = dokument;
            // Only view mode hides the editing buttons; every other mode allows editing.
            bool edycja = tryb != FmDokumenty.TrybDokumentow.PodgladDokumentow;
            // A document of kind "N" is titled PlusR; any other kind is titled MinR.
            Text = (dokument.Rodzaj == "N" ? "PlusR" : "MinR") + " - pozycje";
            ClientSize = new Size(760, 420);
            StartPosition = FormStartPosition.CenterScreen;
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            // The flow runs right to left, so the first control added sits rightmost: Zamknij is
            // at the right edge and the value label is leftmost.
            przyciski.Controls.AddRange(new Control[] { btZamknij, btZapisz, btUsun, btDodaj, lbWartosc });
            Controls.Add(tvPozycje);
            Controls.Add(lbPodglad);
            Controls.Add(lbNaglowek);
            Controls.Add(przyciski);
            CancelButton = btZamknij;
            tvPozycje.Columns.Add(Teksty(140), 80);
            tvPozycje.Columns.Add(Teksty(141), 140);
            tvPozycje.Columns.Add(ProfiResource.Nazwa, 250);
            tvPozycje.Columns.Add(Teksty(234), 80, ContentAlignment.MiddleRight);
            tvPozycje.Columns.Add("Cena netto", 90, ContentAlignment.MiddleRight);
            tvPozycje.Columns.Add("Wartość netto", 100, ContentAlignment.MiddleRight);

            pozycje = dokument.ZwrocPozycje();
            // DokId 0 marks a document not yet saved.
            lbNaglowek.Text = (dokument.DokId == 0 ? "Nowy dokument" : dokument.Numer) + "   " + Teksty(746) + ": " + dokument.NrMagazynu;
            // The warning only informs the user; whether the buttons show depends on the mode
            // alone.
            lbPodglad.Visible = zmiana_podgladu;
            btDodaj.Visible = btUsun.Visible = btZapisz.Visible = edycja;
            btDodaj.Click += (s, e) => Dodaj();
            btUsun.Click += (s, e) => Usun();
            btZapisz.Click += (s, e) => Zapisz();
            Pokaz();
        }

        private string Teksty(int nr)
        {
            return teksty.ZwrocTekst(nr);
        }

        private void Pokaz()
        {
            tvPozycje.BeginUpdate();
            tvPozycje.Items.Clear();
            decimal netto = 0, vat = 0;
            foreach (DataRow dr in pozycje.Rows)
            {
                // Deleted rows stay in the table until saving so that Zapisz can remove them.
                // Reading their fields would throw, so they are skipped.
                if (dr.RowState == DataRowState.Deleted)
                    continue;
                decimal ilosc = (decimal)dr["ilosc"], cena = (decimal)dr["cena_netto"];
                ContainerListViewItem lvi = tvPozycje.Items.Add("");
                lvi.SubItems[0].Text = dr["prefiks"].ToString();
                lvi.SubItems[1].Text = dr["indeks"].ToString();
                lvi.SubItems[2].Text = dr["nazwa"].ToString();
                lvi.SubItems[3].Text = ilosc.ToString("0.###");
                lvi.SubItems[4].Text = cena.ToString("0.00");
                // Worked example: 3 × 1.335 = 4.005, which rounds to 4.01.
                decimal wartosc = Math.Round(ilosc * cena, 2, MidpointRounding.AwayFromZero);
                lvi.SubItems[5].Text = wartosc.ToString("0.00");
                lvi.Tag = dr;
                netto += wartosc;
                // VAT is rounded per row from the unrounded net amount and then summed. Worked
                // example: 4.005 at 23% is 0.92115, which rounds to 0.92. Gross is net plus this
                // VAT.
                vat += Math.Round(ilosc * cena * (decimal)dr["stawka_vat"] / 100, 2, MidpointRounding.AwayFromZero);
            }
            tvPozycje.EndUpdate();
            lbWartosc.Text = Teksty(190) + ": " + netto.ToString("0.00") + "   " + Teksty(189) + ": " + (netto + vat).ToString("0.00");
        }

        /// <summary>
        /// Adds an article from FmArtykuly with a quantity and price (offered: the warehouse's last PZ price).
        /// </summary>
        private void Dodaj()
        {
            FmArtykuly fmArtykuly = new FmArtykuly(new object());
            fmArtykuly.UstawMagazynFilie(CLOgolne.AktualnieWybranaFilia, dokument.NrMagazynu);
            fmArtykuly.Wybor_Enter = true;
            // On OK an article is always selected, because both OK and double-click require a
            // selection.
            if (fmArtykuly.ShowDialog() != DialogResult.OK)
                return;
            CLArtykul art = fmArtykuly.ZwrocWybranyArtykul();
            DataRow dane = Polaczenie.Tabela("select a.stawka_vat, cena_ostatniej_pz(a.art_id, @p1) as cena from artykuly a where a.art_id = @p0",
                art.Art_id, dokument.NrMagazynu).Rows[0];

            // The quantity starts at 1 and the offered price can be changed in the prompt.
            decimal ilosc = 1, cena = (decimal)dane["cena"];
            if (!PodajIloscCene(art.PrefiksIndeks + " " + art.Nazwa, ref ilosc, ref cena))
                return;
            DataRow dr = pozycje.NewRow();
            dr["art_id"] = art.Art_id;
            dr["prefiks"] = art.Prefiks;
            dr["indeks"] = art.Indeks;
            dr["nazwa"] = art.Nazwa;
            dr["ilosc"] = ilosc;
            dr["cena_netto"] = cena;
            dr["stawka_vat"] = dane["stawka_vat"];
            pozycje.Rows.Add(dr);
            Pokaz();
        }

        private bool PodajIloscCene(string artykul, ref decimal ilosc, ref decimal cena)
        {
            using (Form f = new Form { Text = artykul, ClientSize = new Size(300, 110), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                // Initializers run in the order written, so Minimum and Maximum are set before
                // Value. A Value outside that range throws. Quantity can never be zero; price
                // defaults to a minimum of 0.
                NumericUpDown edIlosc = new NumericUpDown { Name = "edIlosc", Location = new Point(100, 10), Width = 180, DecimalPlaces = 3, Minimum = 0.001m, Maximum = 1000000, Value = ilosc };
                NumericUpDown edCena = new NumericUpDown { Name = "edCena", Location = new Point(100, 40), Width = 180, DecimalPlaces = 2, Maximum = 10000000, Value = cena };
                Button btOk = new Button { Name = "btOk", Text = Teksty(110), Location = new Point(124, 75), DialogResult = DialogResult.OK };
                Button btAnuluj = new Button { Name = "btAnuluj", Text = ProfiResource.Anuluj, Location = new Point(205, 75), DialogResult = DialogResult.Cancel };
                f.Controls.AddRange(new Control[] { new Label { Text = Teksty(234), Location = new Point(10, 12), AutoSize = true }, edIlosc,
                    new Label { Text = "Cena netto", Location = new Point(10, 42), AutoSize = true }, edCena, btOk, btAnuluj });
                f.AcceptButton = btOk;
                f.CancelButton = btAnuluj;
                // Cancelling leaves ilosc and cena as they came in, and the caller adds nothing.
                if (f.ShowDialog(this) != DialogResult.OK)
                    return false;
                ilosc = edIlosc.Value;
                cena = edCena.Value;
                return true;
            }
        }

        private void Usun()
        {
            if (tvPozycje.SelectedItems.Count == 0)
                return;
            ((DataRow)tvPozycje.SelectedItems[0].Tag).Delete();
            Pokaz();
        }

        private void Zapisz()
        {
            // On failure the message is shown and the window stays open with the edits kept. On
            // success the OK result closes it.
            if (!dokument.Zapisz(pozycje))
            {
                teksty.Blad(700);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
