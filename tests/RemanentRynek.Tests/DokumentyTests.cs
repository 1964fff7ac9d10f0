/*
 * Tests the documents tab of the stocktake window, where surplus and shortage documents are
 * listed, created, edited, closed, deleted, printed and imported. Each test starts from a reset
 * database, then adds documents with Dok and their lines with Poz. Okno opens the window on the
 * documents tab, and private handlers are invoked directly. The windows and messages those
 * handlers open are answered in order by a Dialogi scope. The rbNiedR radio switches the list from
 * PlusR to MinR documents, and results are checked in the list rows and in the tables.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne;
using SelroTro.RemanentRynek;
using Xunit;

namespace RemanentRynek.Tests
{
    // The documents tab: PlusR and MinR in the stocktake window.
    public class DokumentyTests
    {
        private readonly CLKomunikaty teksty = new CLKomunikaty();

        public DokumentyTests()
        {
            BazaTestowa.Resetuj();
            // NettoBrutto is static and Ctrl+B toggles it, so each test starts from net values.
            CLOgolne.NettoBrutto = false;
            // Two articles, 10 pcs each in warehouse 1, each from one delivery at 5.00.
            BazaTestowa.Sql("insert into artykuly (prefiks, indeks, nazwa) values ('AB', '100', 'Filtr'), ('AB', '200', 'Pasek');" +
                "insert into magazyn_artykul (art_id, nr_magazynu, stan_calkowity) values (1, 1, 10), (2, 1, 10);" +
                "insert into dostawy (art_id, nr_magazynu, nr_pz, data, cena_zakupu, ilosc, pozostalo) values (1, 1, 'PZ/1', '2026-01-01', 5, 10, 10), (2, 1, 'PZ/2', '2026-01-01', 5, 10, 10)");
        }

        /// <summary>
        /// Inserts a document in branch 1, warehouse 1, and returns its dok_id. The notes are built
        /// from the number, e.g. 'uwagi PlusR/1'. In these tests rodzaj N goes with PlusR numbers
        /// and Y with MinR, and status defaults to Z, which they treat as open.
        /// </summary>
        private static int Dok(string rodzaj, string numer, string status = "Z", int edycja = 0, int znacznik = 0, decimal netto = 0, decimal vat = 0)
        {
            return (int)BazaTestowa.Wartosc("insert into dokumenty (rodzaj, numer, filia_id, nr_magazynu, status, edycja_id, znacznik, netto, vat, uwagi) " +
                "values (@p0, @p1, 1, 1, @p2, @p3, @p4, @p5, @p6, 'uwagi ' || @p1) returning dok_id", rodzaj, numer, status, edycja, znacznik, netto, vat);
        }

        private static void Poz(int dok, int art, decimal ilosc, decimal cena) => BazaTestowa.Sql("insert into pozycje (dok_id, art_id, ilosc, cena_netto) values (@p0, @p1, @p2, @p3)", dok, art, ilosc, cena);

        /// <summary>
        /// Book stock of the article in warehouse 1, which closing a document raises or lowers.
        /// </summary>
        private static decimal Stan(int art) => (decimal)BazaTestowa.Wartosc("select stan_calkowity from magazyn_artykul where art_id = @p0", art);

        private static FmRemanentRynek Okno(bool niedobory = false)
        {
            // Program.Start must succeed before the window is built. The tab is switched to
            // pageDok so that the documents list is the one in use.
            Assert.True(Program.Start());
            FmRemanentRynek okno = new FmRemanentRynek(null);
            okno.Show();
            Prywatne.Pole<TabControl>(okno, "tabControl1").SelectedTab = Prywatne.Pole<TabPage>(okno, "pageDok");
            if (niedobory)
                Niedobory(okno);
            return okno;
        }

        private static ContainerListView Lista(FmRemanentRynek okno) => Prywatne.Pole<ContainerListView>(okno, "tvDokumenty");

        private static string Status(int dok) => BazaTestowa.Wartosc("select status from dokumenty where dok_id = @p0", dok).ToString();

        private static List<ContainerListViewItem> Wiersze(FmRemanentRynek okno) => Lista(okno).Items.Cast<ContainerListViewItem>().ToList();

        private static void Niedobory(FmRemanentRynek okno) => Prywatne.Pole<RadioButton>(okno, "rbNiedR").Checked = true;

        /// <summary>
        /// Answers the handler's confirmation with Yes.
        /// </summary>
        private static void Tak(FmRemanentRynek okno, string metoda)
        {
            using (new Dialogi(Dialogi.Wynik(DialogResult.Yes)))
                Prywatne.Klik(okno, metoda);
        }

        private static void Zaznacz(FmRemanentRynek okno, int wiersz) => Lista(okno).SetItemSelected(Lista(okno).Items[wiersz], true, true, true);

        // FmPozycje: adds the articles (search text, quantity, price) and saves.
        private static Action<Form>[] DodajIZapisz(params (string szukaj, decimal ilosc, decimal cena)[] art)
        {
            // The first handler answers FmPozycje itself. Its clicks are posted with BeginInvoke,
            // so they run after the handler returns, from the modal window's message loop. Each
            // Add click opens a search window and then a quantity and price window. The two
            // handlers added per article below answer these in the same order, and Save is clicked
            // last.
            var odp = new List<Action<Form>> { f => f.BeginInvoke(new Action(() =>
            {
                foreach (var a in art)
                    Dialogi.Kontrolka<Button>(f, "btDodaj").PerformClick();
                Dialogi.Kontrolka<Button>(f, "btZapisz").PerformClick();
            })) };
            foreach (var a in art)
            {
                odp.Add(f => { Dialogi.Kontrolka<TextBox>(f, "edSzukaj").Text = a.szukaj; f.DialogResult = DialogResult.OK; });
                odp.Add(f => { Dialogi.Kontrolka<NumericUpDown>(f, "edIlosc").Value = a.ilosc; Dialogi.Kontrolka<NumericUpDown>(f, "edCena").Value = a.cena; f.DialogResult = DialogResult.OK; });
            }
            return odp.ToArray();
        }

        [Fact]
        public void ListaWKoloracheINettoBruttoPoCtrlB()
        {
            // Four PlusR rows in different states, plus one MinR that must stay out of the surplus
            // list.
            Dok("N", "PlusR/1", netto: 1234.5m, vat: 100);
            Dok("N", "PlusR/2", edycja: 1);
            Dok("N", "PlusR/3", "S");
            int w = Dok("N", "PlusR/4", "W");
            BazaTestowa.Sql("update dokumenty set stan_wydrukowania = 'T', nr_dok_powiazanego = 'PZ/9' where dok_id = @p0", w);
            Dok("Y", "MinR/5");
            using (FmRemanentRynek okno = Okno())
            {
                var l = Lista(okno);
                Assert.Equal(new[] { "PlusR/1", "PlusR/2", "PlusR/3", "PlusR/4" }, Wiersze(okno).Select(i => i.Text));
                // Netto 1234.5 is shown with a space as thousands separator and a comma for
                // decimals.
                Assert.Equal("1 234,50", l.Items[0].SubItems[3].Text);
                Assert.Equal("uwagi PlusR/1", l.Items[0].SubItems[5].Text);
                // Open Z is green, Z with edycja_id 1 is blue, and S is gray.
                Assert.Equal(new[] { Color.Green, Color.Blue, Color.Gray }, Wiersze(okno).Take(3).Select(i => i.ForeColor));
                // For the W document, the related document number goes to column 1, and
                // stan_wydrukowania T shows as Wydrukowany.
                Assert.Equal(new[] { "PZ/9", "Wydrukowany" }, new[] { l.Items[3].SubItems[1].Text, l.Items[3].SubItems[4].Text });
                Assert.Equal(teksty.ZwrocTekst(190), l.Columns[3].Text);

                // Ctrl+B switches the value column header from text 190 to text 189 and adds VAT:
                // 1234.50 + 100 = 1334.50.
                Prywatne.Wywolaj(okno, "FmRemanent_KeyDown", okno, new KeyEventArgs(Keys.Control | Keys.B));
                Assert.Equal(teksty.ZwrocTekst(189), l.Columns[3].Text);
                Assert.Equal("1 334,50", l.Items[0].SubItems[3].Text);

                Niedobory(okno);
                Assert.Equal("MinR/5", Wiersze(okno).Single().Text);
                okno.Close();
            }
            CLOgolne.NettoBrutto = false;
        }

        [Fact]
        public void NowyOdmowionyPrzyMigawceAPotemZDwiemaPozycjami()
        {
            // A snapshot row in warehouse 1 blocks new documents: the button shows message 2126
            // and creates nothing.
            BazaTestowa.Sql("insert into remanent_migawka (mig_id, nr_magazynu, art_id, prefiks_rem, indeks_rem, prefiks_indeks_rem, nazwa_rem) values (1, 1, 1, 'AB', '100', 'AB100', 'Filtr')");
            using (FmRemanentRynek okno = Okno())
            {
                using (Dialogi d = new Dialogi())
                {
                    Prywatne.Klik(okno, "btNowyDokRem_Click");
                    Assert.Contains(teksty.ZwrocTekst(2126), d.Teksty.Single());
                }
                BazaTestowa.Sql("delete from remanent_migawka");

                // Yes to the question, then the items: 2 x 5 + 3 x 4 = 22.00 net.
                using (new Dialogi(new[] { Dialogi.Wynik(DialogResult.Yes) }.Concat(DodajIZapisz(("AB100", 2, 5), ("AB200", 3, 4))).ToArray()))
                    Prywatne.Klik(okno, "btNowyDokRem_Click");
                Assert.Equal("22,00", Wiersze(okno).Single().SubItems[3].Text);

                Niedobory(okno);
                // The same flow on the MinR list gives 1 x 5 + 1 x 5 = 10.00.
                using (new Dialogi(new[] { Dialogi.Wynik(DialogResult.Yes) }.Concat(DodajIZapisz(("AB100", 1, 5), ("AB200", 1, 5))).ToArray()))
                    Prywatne.Klik(okno, "btNowyDokRem_Click");
                Assert.StartsWith("MinR/", Wiersze(okno).Single().Text);
                Assert.Equal("10,00", Wiersze(okno)[0].SubItems[3].Text);
                okno.Close();
            }
            // Both new documents kept their two lines each. count(*) comes back as a long.
            Assert.Equal(4L, BazaTestowa.Wartosc("select count(*) from pozycje"));
        }

        [Fact]
        public void EdycjaBlokujeOtwartyAInneOtwieraDoPodgladu()
        {
            // PlusR/1 holds 2.5 x 7.25 and 2 x 7.75, net 33.63 after rounding. PlusR/2 is held by
            // edit id 99, and PlusR/3 is closed.
            int d1 = Dok("N", "PlusR/1");
            Poz(d1, 1, 2.5m, 7.25m);
            Poz(d1, 2, 2, 7.75m);
            Dok("N", "PlusR/2", edycja: 99);
            Dok("N", "PlusR/3", "W");
            using (FmRemanentRynek okno = Okno())
            {
                object blokada = null;
                string[] wartosci = null;
                using (new Dialogi(f =>
                {
                    // Read while the positions window is open. Opening for edit has stored 1 in
                    // edycja_id.
                    blokada = BazaTestowa.Wartosc("select edycja_id from dokumenty where dok_id = @p0", d1);
                    var poz = Dialogi.Kontrolka<ContainerListView>(f, "tvPozycje");
                    wartosci = new[] { poz.Items[0].SubItems[5].Text, Dialogi.Kontrolka<Label>(f, "lbWartosc").Text.Replace(',', '.') };
                    poz.SetItemSelected(poz.Items[0], true, true, true);
                    // Removing the first line and saving leaves only 2 x 7.75 = 15.50, and saving
                    // sets edycja_id back to 0.
                    Dialogi.Kontrolka<Button>(f, "btUsun").PerformClick();
                    Dialogi.Kontrolka<Button>(f, "btZapisz").PerformClick();
                }))
                    Prywatne.Klik(okno, "tvDokumenty_DoubleClick");
                Assert.Equal(1, blokada);
                // 2.5 x 7.25 = 18.125 and the VAT of 15.50, 3.565, round half away from zero, as the stored totals do.
                Assert.Equal(new[] { 18.13m.ToString("0.00"), teksty.ZwrocTekst(190) + ": 33.63   " + teksty.ZwrocTekst(189) + ": 41.37" }, wartosci);
                Assert.Equal(0, BazaTestowa.Wartosc("select edycja_id from dokumenty where dok_id = @p0", d1));
                Assert.Equal("15,50", Lista(okno).Items[0].SubItems[3].Text);

                bool[] podglad = null;
                // Records whether the preview label and the Add button are visible, then closes
                // without saving.
                Action<Form> stan = f => { podglad = new[] { Dialogi.Kontrolka<Label>(f, "lbPodglad").Visible, Dialogi.Kontrolka<Button>(f, "btDodaj").Visible }; f.Close(); };
                Zaznacz(okno, 1);
                // Enter on a document held by another edit opens it for preview only and leaves
                // that edit's id 99 in place.
                using (new Dialogi(stan))
                    Prywatne.Wywolaj(okno, "tvDokumenty_KeyDown", okno, new KeyEventArgs(Keys.Return));
                Assert.Equal(new[] { true, false }, podglad);
                Assert.Equal(99, BazaTestowa.Wartosc("select edycja_id from dokumenty where numer = 'PlusR/2'"));

                // The closed W document opens without the preview label, but also without the Add
                // button.
                Zaznacz(okno, 2);
                using (new Dialogi(stan))
                    Prywatne.Klik(okno, "btEdytuj_Click");
                Assert.Equal(new[] { false, false }, podglad);
                okno.Close();
            }
        }

        [Fact]
        public void UsuniecieKasujePlusRAMinRAnuluje()
        {
            Dok("N", "PlusR/1");
            int m = Dok("Y", "MinR/2");
            using (FmRemanentRynek okno = Okno())
            {
                // With PlusR/1 selected, Delete removes it from the table, leaving only the MinR
                // document.
                Prywatne.Klik(okno, "btUsun_Click");
                Assert.Equal(0, Lista(okno).Items.Count);
                Assert.Equal(1L, BazaTestowa.Wartosc("select count(*) from dokumenty"));

                Niedobory(okno);
                // On the MinR list, Delete keeps the document but sets status S, shown gray.
                Prywatne.Klik(okno, "btUsun_Click");
                Assert.Equal(Color.Gray, Lista(okno).Items[0].ForeColor);
                Assert.Equal("S", Status(m));
                okno.Close();
            }
        }

        [Fact]
        public void ZamkniecieKsiegujeNadwyzkeICzesciowyANiedoborNiePrzyKomisie()
        {
            int p = Dok("N", "PlusR/1");
            Poz(p, 1, 2, 6);
            // A second document, numbered PlusCz with znacznik 16384, is listed and closed
            // together with PlusR/1.
            int c = Dok("N", "PlusCz/2", znacznik: 16384);
            Poz(c, 2, 1, 5);
            int m = Dok("Y", "MinR/3");
            using (FmRemanentRynek okno = Okno())
            {
                // The first close works on the row already selected, and the second works after
                // selecting row 1. Both end in status W.
                Tak(okno, "cmiZamknijDok_Click");
                Zaznacz(okno, 1);
                Tak(okno, "cmiZamknijDok_Click");
                Assert.Equal("WW", Status(p) + Status(c));
                Assert.Equal(Lista(okno).ForeColor, Lista(okno).Items[0].ForeColor);
                // Closed rows take the list's default color. Closing adds the lines to stock (10 +
                // 2 = 12 and 10 + 1 = 11) and records a delivery under the document number at its
                // line price of 6.
                Assert.Equal(new[] { 12m, 11m }, new[] { Stan(1), Stan(2) });
                Assert.Equal(6m, BazaTestowa.Wartosc("select cena_zakupu from dostawy where nr_pz = 'PlusR/1'"));

                Niedobory(okno);
                // An article in remanent_komis blocks closing the MinR. After Yes, message 2231
                // comes second and the status stays Z.
                BazaTestowa.Sql("insert into remanent_komis (nr_magazynu, art_id) values (1, 1)");
                using (Dialogi d = new Dialogi(Dialogi.Wynik(DialogResult.Yes)))
                {
                    Prywatne.Klik(okno, "cmiZamknijDok_Click");
                    Assert.Contains(teksty.ZwrocTekst(2231), d.Teksty[1]);
                }
                Assert.Equal("Z", Status(m));
                okno.Close();
            }
        }

        [Fact]
        public void WydrukWFolderzeDrukarki()
        {
            // A closed document with one line of 2.5 x 7.25 = 18.125, stored as 18.13.
            int w = Dok("N", "PlusR/7", "W", netto: 18.13m);
            Poz(w, 1, 2.5m, 7.25m);
            // Each run uses a new folder, so the single file found below is this print.
            string folder = Path.Combine(Path.GetTempPath(), "drukarka" + w + DateTime.Now.Ticks);
            using (FmRemanentRynek okno = Okno())
            {
                CLOgolne.Drukarka = folder;
                Prywatne.Klik(okno, "btWydruk_Click");
                Assert.Equal("Wydrukowany", Lista(okno).Items[0].SubItems[4].Text);
                okno.Close();
            }
            string wydruk = File.ReadAllText(Directory.GetFiles(folder).Single());
            Assert.Contains("PlusR/7", wydruk);
            Assert.Contains("AB 100 ", wydruk);
            // The price is followed by the line value right-aligned in 14 characters.
            Assert.Contains("7.25" + "18.13".PadLeft(14), wydruk);
            Assert.Equal("T", BazaTestowa.Wartosc("select stan_wydrukowania from dokumenty").ToString());
        }

        [Fact]
        public void ImportTworzyDokumentIZapisujeBledy()
        {
            // The error file name is the import name with _bledy before .csv.
            string plik = Path.Combine(Path.GetTempPath(), "import_minr.csv");
            string bledy = plik.Replace(".csv", "_bledy.csv");
            File.Delete(bledy);
            // Prefix ab matches AB 100 regardless of case, and -3 becomes a MinR line. XX 999
            // matches no article.
            File.WriteAllText(plik, "PREFIKS;INDEKS;RÓŻNICA\nab;100;-3\nXX;999;1\n", System.Text.Encoding.Default);
            Action<Form> magazyn = f => Dialogi.Kliknij(f, Dialogi.Kontrolka<Button>(f, "btWybierz"));
            using (FmRemanentRynek okno = Okno(true))
            {
                // The handlers answer four windows in turn: Yes to the question, the import file,
                // the warehouse window, and OK to the final message. That fourth window names the
                // error file.
                using (Dialogi d = new Dialogi(Dialogi.Wynik(DialogResult.Yes), Dialogi.Plik(plik), magazyn, Dialogi.Wynik(DialogResult.OK)))
                {
                    Prywatne.Klik(okno, "btImportPlusMinus_Click");
                    Assert.Contains(teksty.ZwrocTekst(1967) + bledy, d.Teksty[3]);
                }
                // 3 pieces at 5.00 = 15.00.
                Assert.Equal("15,00", Wiersze(okno).Single().SubItems[3].Text);
                Assert.Equal(new[] { "XX;999;1" }, File.ReadAllLines(bledy));

                // A header without the RÓŻNICA column is refused, and the message quotes the
                // expected header.
                File.WriteAllText(plik, "PREFIKS;INDEKS;ILOSC\nAB;100;3\n");
                using (Dialogi d = new Dialogi(Dialogi.Wynik(DialogResult.Yes), Dialogi.Plik(plik)))
                {
                    Prywatne.Klik(okno, "btImportPlusMinus_Click");
                    Assert.Contains("PREFIKS;INDEKS;RÓŻNICA", d.Teksty[2]);
                }

                // An upper-case extension: the errors go beside the file, which stays as it was.
                string duzy = Path.Combine(Path.GetTempPath(), "MINR_DUZE.CSV"), duzyBledy = Path.Combine(Path.GetTempPath(), "MINR_DUZE_bledy.csv");
                File.Delete(duzyBledy);
                File.WriteAllText(duzy, "PREFIKS;INDEKS;RÓŻNICA\nXX;999;1\n", System.Text.Encoding.Default);
                using (new Dialogi(Dialogi.Wynik(DialogResult.Yes), Dialogi.Plik(duzy), magazyn, Dialogi.Wynik(DialogResult.OK)))
                    Prywatne.Klik(okno, "btImportPlusMinus_Click");
                Assert.Equal(new[] { "XX;999;1" }, File.ReadAllLines(duzyBledy));
                Assert.Equal("PREFIKS;INDEKS;RÓŻNICA", File.ReadAllLines(duzy, System.Text.Encoding.Default)[0]);
                okno.Close();
            }
        }

        [Fact]
        public void KopiujWartoscDajeWartoscBezOdstepow()
        {
            // Copying the value drops the thousands space shown in the list.
            Dok("N", "PlusR/1", netto: 1234.5m);
            using (FmRemanentRynek okno = Okno())
            {
                Prywatne.Klik(okno, "cmiKopiujNetto_Click");
                Assert.Equal("1234,50", Clipboard.GetText());
                okno.Close();
            }
        }

        [Fact]
        public void EdytowanegoPrzezInnegoNieZamykaANiedoborBierzeOdNajstarszej()
        {
            // PlusR/1 is held by edit id 99, and a newer delivery PZ/3 of 5 at 7.00 is added for
            // article 1.
            int p = Dok("N", "PlusR/1", edycja: 99);
            Poz(p, 1, 2, 5);
            BazaTestowa.Sql("insert into dostawy (art_id, nr_magazynu, nr_pz, data, cena_zakupu, ilosc, pozostalo) values (1, 1, 'PZ/3', '2026-02-01', 7, 5, 5)");
            int m = Dok("Y", "MinR/1");
            Poz(m, 1, 12, 5);
            Poz(m, 2, 11, 5);
            using (FmRemanentRynek okno = Okno())
            {
                // Closing and then deleting the held document draw messages 702 and 623, as the
                // second and third windows.
                using (Dialogi d = new Dialogi(Dialogi.Wynik(DialogResult.Yes)))
                {
                    Prywatne.Klik(okno, "cmiZamknijDok_Click");
                    Prywatne.Klik(okno, "btUsun_Click");
                    Assert.Contains(teksty.ZwrocTekst(702), d.Teksty[1]);
                    Assert.Contains(teksty.ZwrocTekst(623), d.Teksty[2]);
                }
                Niedobory(okno);
                Tak(okno, "cmiZamknijDok_Click");
                okno.Close();
            }
            // PlusR/1 stays open, so its 2 pieces never reach stock, and the MinR closes to W.
            Assert.Equal("ZW", Status(p) + Status(m));
            // The MinR takes from the oldest delivery first. Article 1 needs 12: all 10 of PZ/1,
            // then 2 of PZ/3, leaving 3 there. Article 2 needs 11 and empties PZ/2. Stock goes to
            // 10 - 12 = -2 and 10 - 11 = -1, below zero where the deliveries run out.
            Assert.Equal(new object[] { 0m, 3m, 0m }, new[] { "PZ/1", "PZ/3", "PZ/2" }.Select(n => BazaTestowa.Wartosc("select pozostalo from dostawy where nr_pz = @p0", n)));
            Assert.Equal(new[] { -2m, -1m }, new[] { Stan(1), Stan(2) });
        }
    }
}
