/*
 * Drives the partial-stocktake tab of the stocktake window against a test database. The database
 * is seeded with warehouse 2, its four locations, a snapshot and terminal scans. The tests check
 * list contents, colours, row locks, exports, the summary and the closing of locations. Each test
 * opens the window with Otworz and reaches private controls and handlers by name through Prywatne.
 * The windows and message boxes it opens are answered by Dialogi handlers, given in the order the
 * windows appear. Wiersze turns a list into sorted text rows, Zaznacz selects a row, WOknie checks
 * a window while it is open, and Blokada reads a row's lock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.RemanentRynek;
using SelroTro.RemanentRynek.Helpers;
using Xunit;

namespace RemanentRynek.Tests
{
    /// <summary>
    /// Partial stocktake: warehouse 2 with terminals, locations R01 (finished), R02 (in progress),
    /// R03 (waiting), R04 (finished, an empty shelf with no snapshot rows); a snapshot and the scans
    /// of two users, as the terminals write them.
    /// </summary>
    public class CzesciowyTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test starts from a reset database
        /// with the same seed.
        /// </summary>
        public CzesciowyTests()
        {
            BazaTestowa.Resetuj();
            // The program keeps a warehouse's locations for the life of the process; a fresh database has new ones.
            typeof(FmRemanentRynek).Assembly.GetType("SelroTro.RemanentRynek.PartialInventory.PartialLocalisationHelpers")
                .GetField("Localisations", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // Ids follow insert order: lok_id 1 to 4 are R01 to R04, and art_id 1 to 4 are the
            // four articles. The lists show user 1 as admin and user 2 as jan. AB100 on R01
            // expects 5 and has 2 + 3 scanned; AB200 on R01 expects 3 with nothing scanned. CD300
            // on R02 expects 2 against 3 scanned, and CD400 on R03 expects 4 with nothing scanned.
            // CD400 on R01 and AB200 on R04 were scanned with no snapshot row.
            BazaTestowa.Sql(@"insert into magazyny (nr_magazynu, filia_id, nazwa, obsluga_terminali) values (2, 1, 'Terminale', true);
                insert into uzytkownicy (login, nazwisko_imie) values ('jan', 'Jan Kowalski');
                insert into artykuly (prefiks, indeks, nazwa) values ('AB', '100', 'Filtr'), ('AB', '200', 'Klocki'), ('CD', '300', 'Pasek'), ('CD', '400', 'Świeca');
                insert into dostawy (art_id, nr_magazynu, nr_pz, cena_zakupu, ilosc, pozostalo) values (1, 2, 'PZ1', 10, 5, 5), (2, 2, 'PZ2', 20, 3, 3), (3, 2, 'PZ3', 7.5, 2, 2), (4, 2, 'PZ4', 4, 4, 4);
                insert into lokalizacje (nr_magazynu, nazwa, status) values (2, 'R01', 'F'), (2, 'R02', 'A'), (2, 'R03', 'C'), (2, 'R04', 'F');
                insert into remanent_czesciowy (lok_id, art_id, stan, uzyt_id) values (1, 1, 5, 2), (1, 2, 3, 2), (2, 3, 2, 1), (3, 4, 4, 1);
                insert into remanent_czesciowy_skan (lok_id, art_id, ilosc, uzyt_id) values (1, 1, 2, 1), (1, 1, 3, 2), (2, 3, 3, 2), (1, 4, 2, 2), (4, 2, 1, 1);");
        }

        private static FmRemanentRynek Otworz()
        {
            // Program.Start must return true before the window is created.
            Assert.True(Program.Start());
            var okno = new FmRemanentRynek(null);
            okno.Show();
            // Switches to the partial-stocktake tab and picks the second warehouse entry; every
            // expected row below is warehouse 2's.
            Prywatne.Pole<TabControl>(okno, "tabControl1").SelectedTab = Prywatne.Pole<TabPage>(okno, "pageRemCz");
            Prywatne.Pole<ComboBox>(okno, "cbMagazynCz").SelectedIndex = 1;
            return okno;
        }

        private static string[] Wiersze(Control okno, string lista)
        {
            // Each row becomes its subitem texts joined by '|'. The rows are sorted so assertions
            // do not depend on the order the list shows.
            return Dialogi.Kontrolka<ContainerListView>(okno, lista).Items.Cast<ContainerListViewItem>()
                .Select(i => string.Join("|", i.SubItems.Cast<ContainerListViewSubItem>().Select(s => s.Text))).OrderBy(s => s).ToArray();
        }

        private static ContainerListViewItem Zaznacz(Control okno, string lista, string lokalizacja, string indeks)
        {
            var l = Dialogi.Kontrolka<ContainerListView>(okno, lista);
            // Matches the location in subitem 0 and the index in subitem 2; First throws when no
            // row matches, which fails the test.
            var w = l.Items.Cast<ContainerListViewItem>().First(i => i.SubItems[0].Text == lokalizacja && i.SubItems[2].Text == indeks);
            l.SetItemSelected(w, true, true, true);
            return w;
        }

        /// <summary>Calls the handler and checks the window it opens; a failed check is thrown after the window is closed.</summary>
        private static void WOknie(Action wywolaj, Action<Form> sprawdz)
        {
            Exception blad = null;
            // The handler closes the window even when a check fails, so the modal call in wywolaj
            // returns. The failure is kept and rethrown afterwards with its original stack trace.
            using (new Dialogi(f => { try { sprawdz(f); } catch (Exception e) { blad = e; } f.Close(); }))
                wywolaj();
            if (blad != null)
                ExceptionDispatchInfo.Capture(blad).Throw();
        }

        private static object Blokada(int lok_id, int art_id)
        {
            // Reads the id of the user locking a snapshot row; the tests expect null once no lock
            // is set.
            return BazaTestowa.Wartosc("select blokada_uzyt_id from remanent_czesciowy where lok_id = @p0 and art_id = @p1", lok_id, art_id);
        }

        [Fact]
        public void ZakladkaPokazujePoliczoneINadwyzkiZFiltrami()
        {
            using (var okno = Otworz())
            {
                // Fields are location, prefix, index, prefix+index, name, expected, counted,
                // difference and login. AB100 counts 2 + 3 = 5 against 5, a difference of 0; CD300
                // counts 3 against 2, a difference of +1.
                Assert.Equal(new[] { "R01|AB|100|AB100|Filtr|5|5|0|jan", "R01|AB|200|AB200|Klocki|3|0|-3|jan",
                    "R02|CD|300|CD300|Pasek|2|3|1|admin", "R03|CD|400|CD400|Świeca|4|0|-4|admin" }, Wiersze(okno, "tvArtykulCz"));
                // Scans with no snapshot row go to the surplus list, with location, article,
                // scanned quantity and the scanning user.
                Assert.Equal(new[] { "R01|CD|400|CD400|Świeca|2|jan", "R04|AB|200|AB200|Klocki|1|admin" }, Wiersze(okno, "tvArtykulCzPlus"));
                // A zero difference shows green in column 7; an article with nothing counted shows
                // its counted column red.
                Assert.Equal(Color.Green, Zaznacz(okno, "tvArtykulCz", "R01", "100").SubItems[7].ForeColor);
                Assert.Equal(Color.Red, Zaznacz(okno, "tvArtykulCz", "R01", "200").SubItems[6].ForeColor);

                Dialogi.Kontrolka<RadioButton>(okno, "rbTylkoRozniceCz").Checked = true;
                // Only-differences drops AB100 (difference 0), leaving 3 rows. Every surplus row
                // is a difference, so that list keeps both rows.
                Assert.Equal(3, Wiersze(okno, "tvArtykulCz").Length);
                Assert.Equal(2, Wiersze(okno, "tvArtykulCzPlus").Length);
                Dialogi.Kontrolka<RadioButton>(okno, "rbTylkoNiepoliczoneCz").Checked = true;
                // Only-uncounted keeps the rows that have no scan at all.
                Assert.Equal(new[] { "R01|AB|200|AB200|Klocki|3|0|-3|jan", "R03|CD|400|CD400|Świeca|4|0|-4|admin" }, Wiersze(okno, "tvArtykulCz"));
                Dialogi.Kontrolka<RadioButton>(okno, "rbWszystkieCz").Checked = true;
                Dialogi.Kontrolka<CheckBox>(okno, "cbTylkoNiezeroweCz").Checked = true;
                // With all rows and the non-zero box set, AB100 is again the row dropped, so here
                // the result equals the differences mode.
                Assert.Equal(new[] { "R01|AB|200|AB200|Klocki|3|0|-3|jan", "R02|CD|300|CD300|Pasek|2|3|1|admin", "R03|CD|400|CD400|Świeca|4|0|-4|admin" },
                    Wiersze(okno, "tvArtykulCz"));
                Assert.Equal(2, Wiersze(okno, "tvArtykulCzPlus").Length);
                Dialogi.Kontrolka<CheckBox>(okno, "cbTylkoNiezeroweCz").Checked = false;

                Dialogi.Kontrolka<TextBox>(okno, "edFiltrCz").Text = "300";
                // The key timer's handler is called directly instead of waiting for the timer; it
                // moves the selection to the row with index 300.
                Prywatne.Klik(okno, "timKlawisz_Tick");
                Assert.Equal("300", Dialogi.Kontrolka<ContainerListView>(okno, "tvArtykulCz").SelectedItems[0].SubItems[2].Text);

                // A scan written after loading appears only after a refresh: R03's CD400 now
                // counts 4 against 4, a difference of 0.
                BazaTestowa.Sql("insert into remanent_czesciowy_skan (lok_id, art_id, ilosc, uzyt_id) values (3, 4, 4, 1)");
                Prywatne.Klik(okno, "btOdswiez_Click");
                Assert.Contains("R03|CD|400|CD400|Świeca|4|4|0|admin", Wiersze(okno, "tvArtykulCz"));
                okno.Close();
            }
        }

        [Fact]
        public void RozniceMigawkiISkanowBezZerowych()
        {
            // Article 3 expects 0, so it never appears in a result.
            var migawka = new Dictionary<int, double> { { 1, 10 }, { 2, 5 }, { 3, 0 } };
            // Nothing scanned yet: each expected quantity is the difference.
            Assert.Equal(new Dictionary<int, double> { { 1, 10 }, { 2, 5 } }, MathematicOperations.ReturnInvalidArticlesCount(migawka, new Dictionary<int, double>()));
            // Scanned quantities are subtracted from the snapshot and only non-zero remainders are
            // kept: 10 − 7 = 3 stays, and 5 − 5 = 0 goes.
            Assert.Equal(new Dictionary<int, double> { { 1, 3 } }, MathematicOperations.ReturnInvalidArticlesCount(migawka, new Dictionary<int, double> { { 1, 7 }, { 2, 5 } }));
        }

        [Fact]
        public void HistoriaSkanowBlokujeWierszNaCzasOkna()
        {
            using (var okno = Otworz())
            {
                // The first tab's list sorted by its date column, which the partial list does not have.
                var lista = Prywatne.Pole<ContainerListView>(okno, "tvArtykul");
                // The handler is invoked with a null sender and the event args of column 12.
                Prywatne.Wywolaj(okno, "tvArtykul_ColumnClick", null, new ContainerListViewEventArgs(lista.Columns[12]));
                Zaznacz(okno, "tvArtykulCz", "R01", "100");
                string[] skany = null;
                object blokada = null;
                WOknie(() => Prywatne.Klik(okno, "btSzczegoly_Click"), f =>
                {
                    // The first field of each scan row is cut off, leaving the quantity and the
                    // user name.
                    skany = Wiersze(f, "tvSkan").Select(w => w.Substring(w.IndexOf('|') + 1)).ToArray();
                    // Read while the history window is still open.
                    blokada = Blokada(1, 1);
                });
                // These are the two R01 scans of AB100: 2 by user 1 and 3 by user 2. The row is
                // locked by user 1 while the window is open and unlocked once it closes.
                Assert.Equal(new[] { "2|Administrator", "3|Jan Kowalski" }, skany);
                Assert.Equal(1, blokada);
                Assert.Null(Blokada(1, 1));

                Zaznacz(okno, "tvArtykulCzPlus", "R01", "400");
                WOknie(() => Prywatne.Klik(okno, "btSzczegoly_Click"), f => skany = Wiersze(f, "tvSkan"));
                // A surplus row's history shows its single scan: 2 units by user 2.
                Assert.EndsWith("|2|Jan Kowalski", skany.Single());

                Dialogi.Kontrolka<ContainerListView>(okno, "tvArtykulCz").SelectedItems.Clear();
                Dialogi.Kontrolka<ContainerListView>(okno, "tvArtykulCzPlus").SelectedItems.Clear();
                using (var d = new Dialogi(Dialogi.Wynik(DialogResult.OK)))
                {
                    // With nothing selected in either list, only a message box appears, and the OK
                    // handler answers it.
                    Prywatne.Klik(okno, "btSzczegoly_Click");
                    Assert.Contains("Musisz zaznaczyć pozycje", d.Teksty.Single());
                }
                okno.Close();
            }
        }

        [Fact]
        public void ZablokowanyPrzezInnegoBezHistoriiOdblokowanieIKopiowanieIndeksu()
        {
            // Locks R01's AB200 as user 2 before the window loads.
            BazaTestowa.Sql("update remanent_czesciowy set blokada_uzyt_id = 2 where lok_id = 1 and art_id = 2");
            using (var okno = Otworz())
            {
                // A row locked by another user shows blue.
                Assert.Equal(Color.Blue, Zaznacz(okno, "tvArtykulCz", "R01", "200").ForeColor);
                using (var d = new Dialogi(Dialogi.Wynik(DialogResult.OK), Dialogi.Wynik(DialogResult.Yes)))
                {
                    // Opening details on the locked row shows a message, answered OK, and user 2's
                    // lock stays. The unlock item then asks a question, answered Yes, and clears
                    // the lock. Teksty holds the two texts in that order.
                    Prywatne.Klik(okno, "btSzczegoly_Click");
                    Assert.Equal(2, Blokada(1, 2));
                    Prywatne.Klik(okno, "cmiOdblokujCz_Click");
                    Assert.Contains("zablokowany", d.Teksty[0]);
                    Assert.Contains("odblokować", d.Teksty[1]);
                }
                Assert.Null(Blokada(1, 2));
                // After unlocking, the row is no longer blue.
                Assert.NotEqual(Color.Blue, Zaznacz(okno, "tvArtykulCz", "R01", "200").ForeColor);

                Zaznacz(okno, "tvArtykulCz", "R02", "300");
                Prywatne.Klik(okno, "cmiKopiujIndeksCz_Click");
                // Only the bare index goes to the clipboard, without the prefix.
                Assert.Equal("300", Clipboard.GetText());
                okno.Close();
            }
        }

        [Fact]
        public void EksportObuList()
        {
            // There are two export targets: one for the four-column export and one for an export
            // with no column chosen.
            string plik = Path.GetTempFileName() + ".csv", pusty = Path.GetTempFileName() + ".csv";
            using (var okno = Otworz())
            {
                Assert.True(Prywatne.Pole<ToolStripButton>(okno, "btEksport").Enabled);
                // The second pass, with an empty string, unchecks every column.
                foreach (string kolumna in new[] { "LOKALIZACJA;INDEKS;STAN_STWIERDZONY;ROZNICA", "" })
                    using (new Dialogi(f =>
                    {
                        // The column window's handler checks exactly the named columns and
                        // confirms; the next handler then supplies the save path.
                        var kolumny = Dialogi.Kontrolka<CheckedListBox>(f, "clbColumn");
                        for (int i = 0; i < kolumny.Items.Count; i++)
                            kolumny.SetItemChecked(i, kolumna.Split(';').Contains(kolumny.Items[i]));
                        ((Button)f.AcceptButton).PerformClick();
                    }, Dialogi.Plik(kolumna == "" ? pusty : plik)))
                        Prywatne.Klik(okno, "btEksport_Click");
                okno.Close();
            }
            // With no column chosen: an empty header and no rows.
            Assert.Equal(new[] { "" }, File.ReadAllLines(pusty));
            string[] linie = File.ReadAllLines(plik, System.Text.Encoding.Default);
            Assert.Equal("LOKALIZACJA;INDEKS;STAN_STWIERDZONY;ROZNICA", linie[0]);
            // Both lists go into one file. The index is written as an ="…" text formula. Surplus
            // rows have no difference, so their last field is empty.
            Assert.Equal(new[] { "R01;=\"100\";5;0", "R01;=\"200\";0;-3", "R01;=\"400\";2;", "R02;=\"300\";3;1", "R03;=\"400\";0;-4", "R04;=\"200\";1;" }, linie.Skip(1).OrderBy(l => l));
        }

        [Fact]
        public void PodsumowanieIloscIWartosciZEksportem()
        {
            // Olej found on R04: 3.5 × 12.35 = 43.225, a row value rounded away from zero before it is added.
            BazaTestowa.Sql(@"insert into artykuly (prefiks, indeks, nazwa) values ('EF', '500', 'Olej');
                insert into dostawy (art_id, nr_magazynu, nr_pz, cena_zakupu, ilosc, pozostalo) values (5, 2, 'PZ5', 12.35, 4, 4);
                insert into remanent_czesciowy_skan (lok_id, art_id, ilosc) values (4, 5, 3.5);");
            string plik = Path.GetTempFileName() + ".csv";
            // Filled inside the summary window's check and asserted after the window closes.
            string[] liczby = null;
            using (var okno = Otworz())
            {
                WOknie(() => Prywatne.Klik(okno, "btPodsumuj_Click"), f =>
                {
                    // Quantity and value of shortages come first, then of surpluses.
                    liczby = new[] { "lbIloscNie", "lbWartoscNie", "lbIloscNad", "lbWartoscNad" }.Select(n => Dialogi.Kontrolka<Label>(f, n).Text).ToArray();
                    Dialogi.Kontrolka<RadioButton>(f, "rbRoznice").Checked = true;
                    // Differences mode is set before exporting, so the file holds only rows that
                    // have a difference.
                    using (new Dialogi(Dialogi.Plik(plik)))
                        Dialogi.Kontrolka<Button>(f, "btEksport").PerformClick();
                });
                okno.Close();
            }
            // Shortages are 3 AB200 + 4 CD400 = 7, worth 3 × 20 + 4 × 4 = 76.00. Surpluses are 1
            // CD300 + 2 CD400 + 1 AB200 + 3.5 Olej = 7.5, worth 7.50 + 8.00 + 20.00 + 43.23 =
            // 78.73.
            Assert.Equal(new[] { "7", "76.00", "7.5", "78.73" }, liczby);
            string[] linie = File.ReadAllLines(plik, System.Text.Encoding.Default);
            // Fields are location, prefix, index, name, expected, price, shortage quantity and
            // value, surplus quantity and value, and counted quantity and value. AB100 has no
            // difference and is left out.
            Assert.Equal(new[] { "R01;AB;200;Klocki;3;20.00;3;60.00;0;0.00;0;0.00", "R01;CD;400;Świeca;0;4.00;0;0.00;2;8.00;2;8.00",
                "R02;CD;300;Pasek;2;7.50;0;0.00;1;7.50;3;22.50", "R03;CD;400;Świeca;4;4.00;4;16.00;0;0.00;0;0.00", "R04;AB;200;Klocki;0;20.00;0;0.00;1;20.00;1;20.00",
                "R04;EF;500;Olej;0;12.35;0;0.00;3.5;43.23;3.5;43.23" }, linie.Skip(1).OrderBy(l => l));
        }

        [Fact]
        public void LokalizacjeStatusyCzyszczenieIZamkniecie()
        {
            // W01: a finished location of another branch's warehouse, W02 one not counted.
            BazaTestowa.Sql(@"insert into filie values (2, 'WSC', 'Wschód'); insert into magazyny (nr_magazynu, filia_id, nazwa) values (3, 2, 'Wschód');
                insert into lokalizacje (nr_magazynu, nazwa, status) values (3, 'W01', 'F'), (3, 'W02', null);
                insert into remanent_czesciowy (lok_id, art_id, stan) values (5, 1, 1);
                insert into remanent_czesciowy_skan (lok_id, art_id, ilosc) values (5, 1, 2);");
            // Each entry records the list's location names and statuses at that moment, joined by
            // commas.
            var widok = new List<string>();
            string xlsx = Path.GetTempFileName() + ".xlsx";
            using (var okno = Otworz())
            {
                // The W01 scan in warehouse 3 belongs to branch 2, so it does not appear here.
                Assert.Equal(new[] { "R01|CD|400|CD400|Świeca|2|jan", "R04|AB|200|AB200|Klocki|1|admin" }, Wiersze(okno, "tvArtykulCzPlus"));
                WOknie(() => Prywatne.Klik(okno, "btLokalizacje_Click"), f =>
                {
                    var lista = Dialogi.Kontrolka<ContainerListView>(f, "tvLocalisation");
                    Action pokaz = () => widok.Add(string.Join(",", lista.Items.Cast<ContainerListViewItem>().Select(i => i.SubItems[1].Text + " " + i.SubItems[2].Text)));
                    var menu = Prywatne.Pole<ContextMenuStrip>(f, "cmAction");
                    // The list opens showing only R02, the location in progress.
                    pokaz();
                    lista.SetItemSelected(lista.Items[0], true, true, true);
                    // Clearing R02's scans puts it back to waiting for scanning.
                    using (new Dialogi(Dialogi.Wynik(DialogResult.OK)))
                        menu.Items.Cast<ToolStripItem>().Single(i => i.Name == "cmiClearScans").PerformClick();
                    Dialogi.Kontrolka<RadioButton>(f, "rbNiePoliczone").Checked = true;
                    // The not-counted view then shows R02 and R03, both waiting.
                    pokaz();
                    // R03, second in that view, has its snapshot cleared and becomes uncounted.
                    lista.SetItemSelected(lista.Items[1], true, true, true);
                    using (new Dialogi(Dialogi.Wynik(DialogResult.OK)))
                        menu.Items.Cast<ToolStripItem>().Single(i => i.Name == "cmiClearSnapshot").PerformClick();
                    Assert.Equal(3, lista.Columns.Count);
                    pokaz();
                    // A filter of 02 keeps only R02.
                    Dialogi.Kontrolka<TextBox>(f, "tbFilter").Text = "02";
                    pokaz();
                    Dialogi.Kontrolka<TextBox>(f, "tbFilter").Text = "";
                    Dialogi.Kontrolka<RadioButton>(f, "rbZakonczone").Checked = true;
                    // The finished view shows R01 and R04.
                    pokaz();
                    // The Excel export takes a save path, then shows a message answered OK.
                    using (new Dialogi(Dialogi.Plik(xlsx), Dialogi.Wynik(DialogResult.OK)))
                        Dialogi.Kontrolka<Button>(f, "btnExportExcel").PerformClick();
                    // The finished locations' net differences are posted. AB200 at −3 on R01 and
                    // +1 on R04 gives a shortage of 2 × 20 = 40.00, VAT 9.20. CD400 on R01 gives a
                    // surplus of 2 × 4 = 8.00, VAT 1.84. Both are at 23%.
                    using (new Dialogi(Dialogi.Wynik(DialogResult.Yes)))
                        Dialogi.Kontrolka<Button>(f, "btZamknijZakonczone").PerformClick();
                });
                Assert.Equal(new[] { "R02 W toku", "R02 Oczekuje na skanowanie,R03 Oczekuje na skanowanie", "R02 Oczekuje na skanowanie,R03 Niepoliczona",
                    "R02 Oczekuje na skanowanie", "R01 Zakończona,R04 Zakończona" }, widok);
                // The sheet holds a header row and one row per finished location, with the
                // warehouse name.
                using (var wb = new ClosedXML.Excel.XLWorkbook(xlsx))
                    Assert.Equal("Magazyn,Nazwa lokalizacji,Status remanentu,Terminale,R01,Zakończona,Terminale,R04,Zakończona", string.Join(",", wb.Worksheet(1).CellsUsed().Select(c => c.GetString())));
                // R01 and R04 closed, W01 not: two rows left, R02's and W01's, and W01's scan.
                Assert.Equal("1 2 O O F", BazaTestowa.Wartosc("select (select count(*) from remanent_czesciowy_skan) || ' ' || (select count(*) from remanent_czesciowy) || ' ' || string_agg(status, ' ' order by lok_id) from lokalizacje where lok_id in (1, 4, 5)"));
                // Klocki summed over R01 (-3) and R04 (+1).
                Assert.Equal(string.Format("N PlusR/1/{0} 16384 8.00 1.84 Z|Y MinR/2/{0} 16384 40.00 9.20 Z", DateTime.Now.Year), BazaTestowa.Wartosc(
                    "select string_agg(rodzaj || ' ' || numer || ' ' || znacznik || ' ' || netto || ' ' || vat || ' ' || status, '|' order by dok_id) from dokumenty"));
                // After the refresh only R02's CD300 is left: its scans were cleared, so it counts
                // 0 against 2.
                Prywatne.Klik(okno, "btOdswiez_Click");
                Assert.Equal(new[] { "R02|CD|300|CD300|Pasek|2|0|-2|admin" }, Wiersze(okno, "tvArtykulCz"));
                okno.Close();
            }
        }
    }
}
