/*
 * UI tests for the consignment stocktake tab of FmRemanentRynek, run against a test database that
 * each test's constructor resets and seeds. The seed gives warehouse 1 five open consignment rows
 * over locations K1 to K3: counted, uncounted, short and surplus. It also gives warehouse 1 one
 * closed row and warehouse 2 one open row. Tests drive the form through private fields and
 * handlers via Prywatne and answer modal dialogs through Dialogi. They then check the grid, the
 * action buttons, the exported CSV files and the rows written to the database. Within a test each
 * filter or warehouse change builds on the one before, so the order of steps matters.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.RemanentRynek;
using SelroTro.Zwrotnica;
using Xunit;

namespace RemanentRynek.Tests
{
    /// <summary>
    /// The consignment stocktake tab: warehouse 1 in a consignment stocktake, with rows counted,
    /// not counted and with differences (as the terminals write them).
    /// </summary>
    public class KomisTests
    {
        /// <summary>
        /// Runs before every test, so each one starts from the same seeded data, and Program.Start
        /// must succeed before any window is built.
        /// </summary>
        public KomisTests()
        {
            BazaTestowa.Resetuj();
            // Rows with a null stan_stwierdzony are the uncounted ones, and the row at 'OLD' is
            // closed and shows in none of the views. Location statuses 'T', 'N' and null are
            // checked below in the locations dialog, and P1 is not a consignment location.
            BazaTestowa.Sql("insert into magazyny (nr_magazynu, filia_id, nazwa, obsluga_terminali) values (2, 1, 'Terminale', true);" +
                "insert into artykuly (prefiks, indeks, nazwa) values ('AA', '001', 'Filtr'), ('AA', '002', 'Pasek'), ('BB', '010', 'Lampa'), ('BB', '011', 'Klocki');" +
                "insert into magazyn_artykul (art_id, nr_magazynu, stan_calkowity) values (1, 2, 9), (1, 1, 5), (2, 1, 4), (3, 1, 3);" +
                "insert into remanent_komis (nr_magazynu, lokalizacja, art_id, stan_calkowity, stan_stwierdzony, cena_zakupu, uzyt_id, data) values " +
                "(1, 'K1', 1, 5, 5, 2, 1, now()), (1, 'K1', 2, 4, 1.5, 10, 1, now()), (1, 'K2', 3, 3, null, 4, null, null), " +
                "(1, 'K2', 4, 0, 2, 7.5, 1, now()), (1, 'K3', 4, 0, null, 7.5, null, null), (2, 'X', 1, 9, 9, 1, 1, now());" +
                "insert into remanent_komis (nr_magazynu, lokalizacja, art_id, stan_calkowity, zamkniety) values (1, 'OLD', 1, 8, true);" +
                "insert into lokalizacje (nr_magazynu, nazwa, komis, status) values (1, 'K1', true, 'T'), (1, 'K2', true, 'N'), (1, 'K3', true, null), (1, 'P1', false, 'A')");
            Assert.True(Program.Start());
        }

        /// <summary>
        /// Opens the main window and switches straight to the consignment page, so the grid and
        /// actions checked are those of that tab.
        /// </summary>
        private static FmRemanentRynek OknoNaKomisie()
        {
            var okno = new FmRemanentRynek(null);
            okno.Show();
            var zakladki = Prywatne.Pole<TabControl>(okno, "tabControl1");
            zakladki.SelectedTab = Prywatne.Pole<TabPage>(okno, "pageRemKom");
            return okno;
        }

        /// <summary>
        /// Turns each grid row into one string of columns 0 to 8 joined with ';', leaving column 3
        /// out, e.g. location;prefix;index;name;stock;counted;difference;user.
        /// </summary>
        private static string[] Wiersze(FmRemanentRynek okno)
        {
            return Prywatne.Pole<ContainerListView>(okno, "tvArtykulKomis").Items.Cast<ContainerListViewItem>()
                .Select(i => string.Join(";", Enumerable.Range(0, 9).Where(k => k != 3).Select(k => i.SubItems[k].Text))).ToArray();
        }

        [Fact]
        public void ZakladkaPokazujePozycjeFiltryIMagazyn()
        {
            using (var okno = OknoNaKomisie())
            {
                // The difference is counted minus stock: Pasek 1.5 - 4 = -2.5. An uncounted row
                // shows 0 counted, so Lampa gives 0 - 3 = -3, and its user is empty.
                Assert.Equal(new[] { "K1;AA;001;Filtr;5;5;0;admin", "K1;AA;002;Pasek;4;1.5;-2.5;admin",
                    "K2;BB;010;Lampa;3;0;-3;", "K2;BB;011;Klocki;0;2;2;admin", "K3;BB;011;Klocki;0;0;0;" }, Wiersze(okno));
                Assert.True(Prywatne.Pole<CLAkcja>(okno, "anZamknijRem").Visible);
                Assert.True(Prywatne.Pole<CLAkcja>(okno, "anEksport").Enabled);

                // Only-uncounted keeps the two rows with no count: Lampa at K2 and Klocki at K3.
                Prywatne.Pole<RadioButton>(okno, "rbTylkoNiepoliczoneKomis").Checked = true;
                Assert.Equal(new[] { "BB;010", "BB;011" }, Wiersze(okno).Select(w => string.Join(";", w.Split(';').Skip(1).Take(2))).ToArray());
                // Only-differences drops rows whose difference is 0, so Filtr and the K3 Klocki
                // go, while Klocki at K2 (+2) stays.
                Prywatne.Pole<RadioButton>(okno, "rbTylkoRozniceKomis").Checked = true;
                Assert.Equal(new[] { "002", "010", "011" }, Wiersze(okno).Select(w => w.Split(';')[2]).ToArray());
                // The non-zero box works together with the radio button and removes Klocki, whose
                // stock is 0, leaving the two shortages.
                Prywatne.Pole<CheckBox>(okno, "cbTylkoNiezeroweKomis").Checked = true;
                Assert.Equal(new[] { "002", "010" }, Wiersze(okno).Select(w => w.Split(';')[2]).ToArray());

                // Choosing the second warehouse also sets the form's nr_magazynu to 2. Its one row
                // has difference 0, so the filters still active hide it.
                Prywatne.Pole<ComboBox>(okno, "cbMagazynKomis").SelectedIndex = 1;
                Assert.Equal(2, Prywatne.Pole<int>(okno, "nr_magazynu"));
                Assert.Empty(Wiersze(okno));
                Prywatne.Pole<CheckBox>(okno, "cbTylkoNiezeroweKomis").Checked = false;
                Prywatne.Pole<RadioButton>(okno, "rbWszystkieKomis").Checked = true;
                Assert.Equal(new[] { "X;AA;001;Filtr;9;9;0;admin" }, Wiersze(okno));

                // On the first tab a warehouse in a consignment stocktake has no snapshot and no scanning.
                Prywatne.Pole<ComboBox>(okno, "cbMagazynKomis").SelectedIndex = 0;
                Prywatne.Pole<TabControl>(okno, "tabControl1").SelectedIndex = 0;
                // Warehouse 1 still has open consignment rows, so both actions on the first tab
                // stay disabled.
                Assert.False(Prywatne.Pole<CLAkcja>(okno, "anSnapshot").Enabled);
                Assert.False(Prywatne.Pole<CLAkcja>(okno, "anSkanowanie").Enabled);
                okno.Close();
            }
        }

        /// <summary>
        /// With every row of warehouse 1 closed, the close action is hidden. It comes back for
        /// warehouse 2, whose row is still open. On the first tab the snapshot action follows the
        /// cbMagazyn choice the opposite way.
        /// </summary>
        [Fact]
        public void PrzyciskiZaWyboremMagazynu()
        {
            BazaTestowa.Sql("update remanent_komis set zamkniety = true where nr_magazynu = 1");
            using (var okno = OknoNaKomisie())
            {
                Assert.False(Prywatne.Pole<CLAkcja>(okno, "anZamknijRem").Visible);
                Prywatne.Pole<ComboBox>(okno, "cbMagazynKomis").SelectedIndex = 1;
                Assert.True(Prywatne.Pole<CLAkcja>(okno, "anEksport").Enabled);
                Assert.True(Prywatne.Pole<CLAkcja>(okno, "anZamknijRem").Visible);

                Prywatne.Pole<TabControl>(okno, "tabControl1").SelectedIndex = 0;
                Prywatne.Pole<ComboBox>(okno, "cbMagazyn").SelectedIndex = 1;
                Assert.False(Prywatne.Pole<CLAkcja>(okno, "anSnapshot").Enabled);
                Prywatne.Pole<ComboBox>(okno, "cbMagazyn").SelectedIndex = 0;
                Assert.True(Prywatne.Pole<CLAkcja>(okno, "anSnapshot").Enabled);
                okno.Close();
            }
        }

        [Fact]
        public void EksportZakladkiZapisujeWybraneKolumny()
        {
            string plik = Path.Combine(Path.GetTempPath(), "komis_eksport.csv");
            using (var okno = OknoNaKomisie())
            {
                // Each call first deletes the old file, so a check cannot pass on an earlier
                // export. It then ticks column i in the column dialog when zaznacz(i) is true and
                // saves, while Dialogi.Plik answers the save dialog with the path.
                Action<Func<int, bool>> eksport = zaznacz =>
                {
                    File.Delete(plik);
                    using (new Dialogi(f =>
                    {
                        var kolumny = Dialogi.Kontrolka<CheckedListBox>(f, "clbColumn");
                        for (int i = 0; i < kolumny.Items.Count; i++)
                            kolumny.SetItemChecked(i, zaznacz(i));
                        Dialogi.Kontrolka<Button>(f, "btnSave").PerformClick();
                    }, Dialogi.Plik(plik)))
                        Prywatne.Klik(okno, "btEksport_Click");
                };
                Prywatne.Pole<RadioButton>(okno, "rbTylkoRozniceKomis").Checked = true;
                // Columns 1 and 4 are left out. The warehouse number 1 leads each row, and the
                // index is written as a formula string such as ="002", which a spreadsheet shows
                // with its leading zeros.
                eksport(i => i != 1 && i != 4);
                Assert.Equal(new[] { "NR MAGAZYNU;PREFIKS;INDEKS;STAN_CALKOWITY_LOKALIZACJI;STAN_STWIERDZONY;ROZNICA;UZYTKOWNIK",
                    "1;AA;=\"002\";4;1.5;-2.5;admin", "1;BB;=\"010\";3;0;-3;", "1;BB;=\"011\";0;2;2;admin" },
                    File.ReadAllLines(plik));

                // All the rows shown; with no column chosen, an empty header and no rows.
                Prywatne.Pole<RadioButton>(okno, "rbWszystkieKomis").Checked = true;
                // With only column 3 ticked, the header is INDEKS and the five open rows of
                // warehouse 1 follow, with both Klocki rows as 011.
                eksport(i => i == 3);
                Assert.Equal(new[] { "INDEKS", "=\"001\"", "=\"002\"", "=\"010\"", "=\"011\"", "=\"011\"" }, File.ReadAllLines(plik));
                // With no column ticked, the export still writes one line, and that line is empty.
                eksport(i => false);
                Assert.Equal(new[] { "" }, File.ReadAllLines(plik));
                okno.Close();
            }
        }

        [Fact]
        public void PodsumowanieKomisuPokazujeSumyIEksportuje()
        {
            string plik = Path.Combine(Path.GetTempPath(), "komis_podsum.csv");
            File.Delete(plik);
            string[] sumy = null;
            using (var okno = OknoNaKomisie())
            using (var d = new Dialogi(f =>
            {
                // Reads the four totals from the summary dialog, then exports with the differences
                // option; the file holds four lines in all.
                sumy = new[] { "lbIloscNie", "lbWartoscNie", "lbIloscNad", "lbWartoscNad" }.Select(n => Dialogi.Kontrolka<Label>(f, n).Text).ToArray();
                Dialogi.Kontrolka<RadioButton>(f, "rbRoznice").Checked = true;
                Dialogi.Kliknij(f, Dialogi.Kontrolka<Button>(f, "btEksport"));
            }, Dialogi.Plik(plik)))
            {
                Prywatne.Klik(okno, "btPodsumuj_Click");
                okno.Close();
            }
            // Shortage is -2.5 + -3 = -5.5 in quantity and -2.5×10 + -3×4 = -37.00 in value at
            // purchase price. Surplus is Klocki +2 at 7.5 = 15.00.
            Assert.Equal(new[] { "-5.5", "-37.00", "2", "15.00" }, sumy);
            string[] linie = File.ReadAllLines(plik);
            Assert.Equal(4, linie.Length);
            // The Pasek line has stock 4, price 10, difference -2.5 worth -25.0, then 0;0, then
            // counted 1.5 worth 1.5×10 = 15.0.
            Assert.Equal("AA;002;Pasek;4;10;-2.5;-25.0;0;0;1.5;15.0", linie[1]);
        }

        [Fact]
        public void LokalizacjeKomisuWgStatusowBezCzyszczenia()
        {
            var widok = new System.Collections.Generic.List<string>();
            bool przycisk = true, menu = true;
            using (var okno = OknoNaKomisie())
            using (var d = new Dialogi(f =>
            {
                // Records the visible rows as warehouse/location/status under each status filter
                // in turn, then cancels the dialog.
                var lista = Dialogi.Kontrolka<ContainerListView>(f, "tvLocalisation");
                Func<string> wiersze = () => string.Join(",", lista.Items.Cast<ContainerListViewItem>().Select(i => i.SubItems[0].Text + "/" + i.SubItems[1].Text + "/" + i.SubItems[2].Text));
                widok.Add(wiersze());
                Dialogi.Kontrolka<RadioButton>(f, "rbZakonczone").Checked = true;
                widok.Add(wiersze());
                Dialogi.Kontrolka<RadioButton>(f, "rbNiePoliczone").Checked = true;
                widok.Add(wiersze());
                // Both the close-finished button and the row context menu are expected to be
                // absent here.
                przycisk = Dialogi.Kontrolka<Button>(f, "btZamknijZakonczone").Visible;
                menu = lista.ItemContextMenu != null;
                f.DialogResult = DialogResult.Cancel;
            }))
            {
                Assert.True(Prywatne.Pole<Button>(okno, "btLokalizacje").Visible);
                Prywatne.Klik(okno, "btLokalizacje_Click");
                okno.Close();
            }
            // Each filter shows one location: K2 (status N) as W toku, K1 (T) as Zakończona and K3
            // (null) as Niepoliczona. P1, which is not a consignment location, never appears.
            Assert.Equal(new[] { "Magazyn główny/K2/W toku", "Magazyn główny/K1/Zakończona", "Magazyn główny/K3/Niepoliczona" }, widok);
            Assert.False(przycisk);
            Assert.False(menu);
        }

        [Fact]
        public void ZamkniecieKomisuKsiegujeNiedoborPoliczonychWMinR()
        {
            // Warehouse 3 belongs to branch 2 and has its own open consignment row, which the test
            // expects to stay open after warehouse 1 is closed.
            BazaTestowa.Sql("insert into filie values (2, 'ODD', 'Oddział'); insert into magazyny (nr_magazynu, filia_id, nazwa) values (3, 2, 'Obcy');" +
                "insert into remanent_komis (nr_magazynu, lokalizacja, art_id, stan_calkowity, stan_stwierdzony) values (3, 'Z', 1, 5, 1)");
            BazaTestowa.Sql("update lokalizacje set status = 'T' where nazwa = 'K2'");
            using (var okno = OknoNaKomisie())
            {
                // The three dialogs are answered Yes, Yes and No, and the first of them names the
                // stocktake as a consignment one.
                using (var d = new Dialogi(Dialogi.Wynik(DialogResult.Yes), Dialogi.Wynik(DialogResult.Yes), Dialogi.Wynik(DialogResult.No)))
                {
                    Prywatne.Klik(okno, "btZamknijRem_Click");
                    Assert.Equal(3, d.Teksty.Count);
                    Assert.Contains("To jest remanent komisu.", d.Teksty[0]);
                }
                okno.Close();
            }
            // Only the counted shortage (Pasek 4 -> 1.5), at the purchase price; not the uncounted Lampa, not the surplus.
            Assert.Equal("Y|W|true|1|25.00|5.75", BazaTestowa.Wartosc("select string_agg(rodzaj || '|' || status || '|' || komis || '|' || nr_magazynu || '|' || netto || '|' || vat, ',') from dokumenty"));
            Assert.Equal("2|2.500|10.00", BazaTestowa.Wartosc("select string_agg(art_id || '|' || ilosc || '|' || cena_netto, ',') from pozycje"));
            // The stock of Pasek in warehouse 1 drops from 4 to the counted 1.5.
            Assert.Equal(1.5m, BazaTestowa.Wartosc("select stan_calkowity from magazyn_artykul where art_id = 2 and nr_magazynu = 1"));
            // The rows of warehouses 1 and 2 are now closed and only warehouse 3's stays open, and
            // warehouse 1 is no longer in a consignment stocktake.
            Assert.Equal("3", BazaTestowa.Wartosc("select string_agg(nr_magazynu::text, ',') from remanent_komis where not zamkniety"));
            Assert.False(new ZWRemanent().SprawdzCzyRemanentKomisu(1).Value);
        }

        [Fact]
        public void ZamkniecieKomisuBezZgodyAlboZBledemNiczegoNieZmienia()
        {
            BazaTestowa.Sql("update lokalizacje set status = 'T' where komis");
            using (var okno = OknoNaKomisie())
            {
                // Answering No to the first question stops the closing before anything is written.
                using (var d = new Dialogi(Dialogi.Wynik(DialogResult.No)))
                    Prywatne.Klik(okno, "btZamknijRem_Click");
                Assert.Equal(0L, BazaTestowa.Wartosc("select count(*) from dokumenty"));

                // Closing the consignment rows fails, so no MinR is made either.
                BazaTestowa.Sql("alter table remanent_komis add constraint bez_zamkniecia check (not zamkniety or lokalizacja = 'OLD')");
                // The constraint rejects closing any row other than 'OLD', so the update fails.
                // The third dialog reports the failure.
                using (var d = new Dialogi(Dialogi.Wynik(DialogResult.Yes), Dialogi.Wynik(DialogResult.Yes), Dialogi.Wynik(DialogResult.OK), Dialogi.Wynik(DialogResult.No)))
                {
                    Prywatne.Klik(okno, "btZamknijRem_Click");
                    Assert.Contains("Operacja nie powiodła się.", d.Teksty[2]);
                }
                okno.Close();
            }
            Assert.Equal(0L, BazaTestowa.Wartosc("select count(*) from dokumenty"));
            // All six rows that were open, five in warehouse 1 and one in warehouse 2, are still
            // open.
            Assert.Equal(6L, BazaTestowa.Wartosc("select count(*) from remanent_komis where not zamkniety"));
        }
    }
}
