using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SelroTro.Ogolne;
using SelroTro.RemanentRynek.PartialInventory.Model;
using SelroTro.Zwrotnica;

namespace SelroTro.RemanentRynek
{
    /// <summary>
    /// Summary of the partial stocktake: shortage and surplus quantities and values, with export.
    /// A row without location stock (scanned outside the snapshot) is all surplus; values are at
    /// the purchase price of the warehouse's last PZ.
    /// </summary>
    public class FmPodsumWyborCz : Form
    {
        private CLKomunikaty Teksty;
        private List<PartialInvetoryUI> pozycje;
        private Dictionary<int, decimal> ceny;

        private GroupBox gbPodsumowanie;
        private GroupBox gbCoEksportowac;
        private Label lbNadwyzka, lbNiedobor, lbIloscNadOpis, lbIloscNieOpis, lbWartNadOpis, lbWartNieOpis;
        private Label lbIloscNad, lbWartoscNad, lbIloscNie, lbWartoscNie;
        private RadioButton rbCalosc, rbRoznice;
        private Button btEksport, btZamknij;

        public FmPodsumWyborCz(int nr_magazynu, List<PartialInvetoryUI> pozycje)
        {
            InitializeComponent();
            Teksty = new CLKomunikaty();

            Text = Teksty.ZwrocTekst(956);
            gbPodsumowanie.Text = Teksty.ZwrocTekst(956);
            lbNadwyzka.Text = Teksty.ZwrocTekst(957);
            lbNiedobor.Text = Teksty.ZwrocTekst(958);
            lbIloscNadOpis.Text = Teksty.ZwrocTekst(234);
            lbIloscNieOpis.Text = Teksty.ZwrocTekst(234);
            lbWartNadOpis.Text = Teksty.ZwrocTekst(136);
            lbWartNieOpis.Text = Teksty.ZwrocTekst(136);
            gbCoEksportowac.Text = Teksty.ZwrocTekst(959);
            rbCalosc.Text = Teksty.ZwrocTekst(961);
            rbRoznice.Text = Teksty.ZwrocTekst(962);
            btEksport.Text = Teksty.ZwrocTekst(254);
            btZamknij.Text = Teksty.ZwrocTekst(750);

            this.pozycje = pozycje;
            // Prices are fetched once for the distinct article IDs. An article missing from the
            // result gets price 0 in Cena, so its value counts as 0.
            ceny = new ZWRemanent().CenyZakupuCz(nr_magazynu, pozycje.Select(p => p.ArticleID).Distinct().ToArray());

            decimal iloscNie = 0, wartoscNie = 0, iloscNad = 0, wartoscNad = 0;
            foreach (PartialInvetoryUI p in pozycje)
            {
                // Worked example: detected 3 against location stock 5 gives -2, which is a
                // shortage of 2. A zero difference takes the surplus branch but adds nothing.
                decimal roznica = Roznica(p);
                if (roznica < 0)
                {
                    iloscNie -= roznica;
                    // Each row is rounded before summing, so the totals match the sum of the
                    // values in the exported rows.
                    wartoscNie += Wartosc(-roznica, Cena(p));
                }
                else
                {
                    iloscNad += roznica;
                    wartoscNad += Wartosc(roznica, Cena(p));
                }
            }
            lbIloscNie.Text = Liczba(iloscNie);
            lbWartoscNie.Text = Kwota(wartoscNie);
            lbIloscNad.Text = Liczba(iloscNad);
            lbWartoscNad.Text = Kwota(wartoscNad);
        }

        private static decimal Roznica(PartialInvetoryUI p)
        {
            // A null location stock counts as 0, so the whole detected quantity becomes surplus.
            return p.StateDetected - (p.TotalStateLocation ?? 0);
        }

        private decimal Cena(PartialInvetoryUI p)
        {
            return ceny.ContainsKey(p.ArticleID) ? ceny[p.ArticleID] : 0;
        }

        private static string Liczba(decimal d)
        {
            // This drops trailing zeros and keeps at most three places, with a dot separator:
            // 2.5000 shows as "2.5".
            return d.ToString("0.###", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A row's value, rounded to 2 places away from zero as CLArtRem and the closing's documents do.
        /// </summary>
        private static decimal Wartosc(decimal ilosc, decimal cena)
        {
            return Math.Round(ilosc * cena, 2, MidpointRounding.AwayFromZero);
        }

        private static string Kwota(decimal d)
        {
            // Math.Round here rounds half to even, unlike Wartosc. A price of 1.005 shows as 1.00;
            // the totals already have two places.
            return Math.Round(d, 2).ToString("0.00", CultureInfo.InvariantCulture);
        }

        private void btZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Writes the rows (all, or only those with a difference) to a CSV file the user picks.
        /// </summary>
        private void btEksport_Click(object sender, EventArgs e)
        {
            string plik = new CLExport().Export_SciezkaCSV("", true);
            // An empty path means the user cancelled: nothing is written and the form stays open.
            if (String.IsNullOrEmpty(plik))
                return;

            // False overwrites an existing file. The file uses the system default encoding, which
            // the Polish header must fit.
            using (StreamWriter sw = new StreamWriter(plik, false, Encoding.Default))
            {
                sw.WriteLine("Lokalizacja;Prefiks;Indeks;Nazwa;Stan lokalizacji;Cena;Ilość niedoboru;Wartość niedoboru;Ilość nadwyżek;Wartość nadwyżek;Ilość po remanencie;Wartość po remanencie");
                foreach (PartialInvetoryUI p in pozycje)
                {
                    decimal roznica = Roznica(p), cena = Cena(p);
                    // Only the "differences" choice skips zero rows; the "all" choice is checked
                    // by default.
                    if (rbRoznice.Checked && roznica == 0)
                        continue;
                    decimal nie = roznica < 0 ? -roznica : 0, nad = roznica > 0 ? roznica : 0;
                    // Fields are joined with ';' and not quoted, so a ';' inside a location or
                    // name shifts the columns. The last two columns hold the detected quantity and
                    // its value.
                    sw.WriteLine(p.Location + ";" + p.Prefiks + ";" + p.Index + ";" + p.Nazwa + ";" + Liczba(p.TotalStateLocation ?? 0) + ";" + Kwota(cena) + ";"
                        + Liczba(nie) + ";" + Kwota(Wartosc(nie, cena)) + ";" + Liczba(nad) + ";" + Kwota(Wartosc(nad, cena)) + ";"
                        + Liczba(p.StateDetected) + ";" + Kwota(Wartosc(p.StateDetected, cena)));
                }
            }
            // The form closes only after a completed export.
            Close();
        }

        private static Label Etykieta(Control rodzic, string nazwa, int x, int y, bool pogrubiona)
        {
            // Bold value labels have a fixed 93x13 size so they keep their column; description
            // labels size themselves to their text.
            Label lb = new Label { Name = nazwa, Location = new Point(x, y), AutoSize = !pogrubiona, Size = new Size(93, 13) };
            if (pogrubiona)
                lb.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            rodzic.Controls.Add(lb);
            return lb;
        }

        private void InitializeComponent()
        {
            // Layout suspended as in a designer form, so the window scales to the font as its twin
            // FmPodsumWybor does; unscaled, the bold value labels are too low for Mono to draw.
            SuspendLayout();
            gbPodsumowanie = new GroupBox { Name = "gbPodsumowanie", Location = new Point(12, 13), Size = new Size(389, 135) };
            lbNadwyzka = Etykieta(gbPodsumowanie, "lbNadwyzka", 16, 32, false);
            lbIloscNadOpis = Etykieta(gbPodsumowanie, "lbIloscNadOpis", 35, 58, false);
            lbWartNadOpis = Etykieta(gbPodsumowanie, "lbWartNadOpis", 35, 80, false);
            lbIloscNad = Etykieta(gbPodsumowanie, "lbIloscNad", 103, 58, true);
            lbWartoscNad = Etykieta(gbPodsumowanie, "lbWartoscNad", 103, 80, true);
            lbNiedobor = Etykieta(gbPodsumowanie, "lbNiedobor", 203, 32, false);
            lbIloscNieOpis = Etykieta(gbPodsumowanie, "lbIloscNieOpis", 222, 58, false);
            lbWartNieOpis = Etykieta(gbPodsumowanie, "lbWartNieOpis", 222, 80, false);
            lbIloscNie = Etykieta(gbPodsumowanie, "lbIloscNie", 290, 58, true);
            lbWartoscNie = Etykieta(gbPodsumowanie, "lbWartoscNie", 290, 80, true);

            gbCoEksportowac = new GroupBox { Name = "gbCoEksportowac", Location = new Point(11, 163), Size = new Size(390, 63) };
            rbCalosc = new RadioButton { Name = "rbCalosc", Location = new Point(107, 26), AutoSize = true, Checked = true };
            rbRoznice = new RadioButton { Name = "rbRoznice", Location = new Point(207, 26), AutoSize = true };
            gbCoEksportowac.Controls.Add(rbCalosc);
            gbCoEksportowac.Controls.Add(rbRoznice);

            btEksport = new Button { Name = "btEksport", Location = new Point(245, 238), Size = new Size(75, 23) };
            btEksport.Click += new EventHandler(btEksport_Click);
            btZamknij = new Button { Name = "btZamknij", Location = new Point(326, 238), Size = new Size(75, 23) };
            btZamknij.Click += new EventHandler(btZamknij_Click);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btZamknij;
            ClientSize = new Size(413, 273);
            Controls.Add(gbPodsumowanie);
            Controls.Add(gbCoEksportowac);
            Controls.Add(btEksport);
            Controls.Add(btZamknij);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FmPodsumWyborCz";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
