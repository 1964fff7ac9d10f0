/*
 * Opens the year-end stocktake report window from FmRemanentRynek and checks its column picker and
 * the CSV and XLSX files it writes. The constructor adds a second branch with one stocked and one
 * empty warehouse, company data for the header, two suppliers, two articles, and five deliveries
 * with different prices and remaining quantities. Raport starts the program and runs a test body
 * inside the report dialog. Helpers move columns, pick the warehouse or branch source, and press
 * Generate with answers for the dialogs it opens, returning the texts shown. Expected values are
 * worked from the deliveries' remaining quantities and prices.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ClosedXML.Excel;
using SelroTro.Komponenty.TreeList;
using SelroTro.RemanentRynek;
using SelroTro.Reports;
using Xunit;

namespace RemanentRynek.Tests
{
    /// <summary>
    /// The year-end stocktake report (Raport menu, field choice): stock from deliveries at different
    /// prices in the warehouses of two branches.
    /// </summary>
    public class RaportTests
    {
        /// <summary>
        /// A new instance per test gives each test its own temp file name. The extension is added
        /// where the file is generated.
        /// </summary>
        private readonly string plik = Path.Combine(Path.GetTempPath(), "raport_" + Guid.NewGuid().ToString("N"));

        public RaportTests()
        {
            BazaTestowa.Resetuj();
            // Remaining stock: article 1 has 5 at 10.00 and 3 at 14.00 in warehouse 1, and 2 at
            // 12.00 in warehouse 2. Article 2 has 4 at 7.50 in warehouse 2, while its PZ/5 in
            // warehouse 1 has nothing left.
            BazaTestowa.Sql(@"insert into filie values (2, 'PN', 'Filia Północ');
                insert into magazyny (nr_magazynu, filia_id, nazwa) values (2, 2, 'Magazyn Północ'), (3, 2, 'Magazyn pusty');
                update podmiot set nazwa = 'Części Sp. z o.o.', nip = '123-456-78-90', ulica = 'Długa', nr_domu = '5', nr_lokalu = '2', kod = '00-950', miasto = 'Warszawa';
                insert into kontrahenci (kontr_id, nazwa) values (1, 'Dostawca A'), (2, 'Dostawca B');
                insert into artykuly (art_id, prefiks, indeks, nazwa, jednostka, stawka_vat) values (1, 'BOS', '00123', 'Filtr oleju', 'szt', 23), (2, 'NGK', 'BP6', 'Świeca', 'kpl', 8);
                insert into dostawy (art_id, nr_magazynu, nr_pz, data, cena_zakupu, ilosc, pozostalo, kontr_id) values
                    (1, 1, 'PZ/1', '2024-01-10', 10.00, 10, 5, 1), (1, 1, 'PZ/2', '2024-03-01', 14.00, 3, 3, 2),
                    (1, 2, 'PZ/3', '2024-02-01', 12.00, 2, 2, 1), (2, 2, 'PZ/4', '2024-02-05', 7.50, 4, 4, 2),
                    (2, 1, 'PZ/5', '2024-02-07', 9.00, 6, 0, 1)");
        }

        /// <summary>Opens the report window from the main window's menu and runs wOknie in it.</summary>
        private void Raport(Action<FmRaportKonczacyRokRemanentowy> wOknie)
        {
            Assert.True(Program.Start());
            Exception blad = null;
            using (var okno = new FmRemanentRynek(null))
            {
                okno.Show();
                // The body runs as the answer to the report dialog. Any exception it throws is
                // kept and the form is closed, so a failed assertion never leaves the dialog open.
                using (new Dialogi(f => { try { wOknie((FmRaportKonczacyRokRemanentowy)f); } catch (Exception e) { blad = e; } f.Close(); }))
                    Prywatne.Klik(okno, "tsbRaportKonfiguracja_Click");
                okno.Close();
            }
            // Rethrowing through ExceptionDispatchInfo keeps the original stack trace of the
            // failed assertion.
            if (blad != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(blad).Throw();
        }

        /// <summary>
        /// Presses Generate with the given answers, e.g. the save-file name, and returns every text
        /// the dialogs showed.
        /// </summary>
        private static List<string> Generuj(FmRaportKonczacyRokRemanentowy f, params Action<Form>[] odpowiedzi)
        {
            using (var d = new Dialogi(odpowiedzi))
            {
                Prywatne.Klik(f, "btGenerate_Click");
                return d.Teksty;
            }
        }

        private static ContainerListView Lista(Form f, string nazwa) => Prywatne.Pole<ContainerListView>(f, nazwa);

        private static string[] Teksty(ContainerListView l) => l.Items.Cast<ContainerListViewItem>().Select(i => i.Text).ToArray();

        private static void Wybierz(ContainerListView l, string tekst)
        {
            // Selects the first item with exactly this text. First throws if there is none, so a
            // misspelt column fails the test.
            l.SetItemSelected(l.Items.Cast<ContainerListViewItem>().First(i => i.Text == tekst), true, true, true);
        }

        private static void Dodaj(Form f, params string[] kolumny)
        {
            // Columns move one at a time, so the selected list keeps the order given here.
            foreach (string k in kolumny)
            {
                Wybierz(Lista(f, "TreeViewAvailableColumns"), k);
                Prywatne.Klik(f, "btDodajZalezny_Click");
            }
        }

        private static void Zrodlo(Form f, string pole, string lista, string nazwa)
        {
            Prywatne.Pole<CheckBox>(f, pole).Checked = true;
            ComboBox cb = Prywatne.Pole<ComboBox>(f, lista);
            // Selects the combo entry by its displayed text. An unknown name gives IndexOf -1,
            // which leaves no entry selected.
            cb.SelectedIndex = cb.Items.Cast<object>().Select(Convert.ToString).ToList().IndexOf(nazwa);
        }

        [Fact]
        public void KolumnyDodajUsunPrzesun()
        {
            Raport(f =>
            {
                var dostepne = Lista(f, "TreeViewAvailableColumns");
                var wybrane = Lista(f, "TreeViewSelectedColumns");
                string[] wszystkie = { "Prefiks", "Indeks", "Stan_calkowity", "Cena_netto", "Wartośc_netto", "Jednostka_miary", "Dostawca_kontrahent", "Numer_Pz", "Stawka_VAT" };
                // All nine columns start on the available list, in this order.
                Assert.Equal(wszystkie, Teksty(dostepne));
                Assert.Contains("Nie zaznaczono żadnej kolumny", Generuj(f).Single());

                Dodaj(f, "Indeks");
                Assert.Equal(new[] { "Indeks" }, Teksty(wybrane));
                Assert.Equal(8, dostepne.Items.Count);
                // Add-all appends the remaining eight after Indeks, in their available order.
                Prywatne.Klik(f, "btDodajZalWszystkie_Click");
                Assert.Empty(Teksty(dostepne));
                Assert.Equal(new[] { "Indeks", "Prefiks", "Stan_calkowity" }, Teksty(wybrane).Take(3));

                Wybierz(wybrane, "Prefiks");
                Prywatne.Klik(f, "btUsunZalezny_Click");
                // A removed column goes back to the available list.
                Assert.Equal(new[] { "Prefiks" }, Teksty(dostepne));
                Assert.Equal(new[] { "Indeks", "Stan_calkowity", "Cena_netto" }, Teksty(wybrane).Take(3));

                Wybierz(wybrane, "Cena_netto");
                // Up swaps Cena_netto with Stan_calkowity and keeps it selected. The two Down
                // clicks then move the same item past Stan_calkowity and Wartośc_netto.
                Prywatne.Klik(f, "btDoGory_Click");
                Assert.Equal(new[] { "Indeks", "Cena_netto", "Stan_calkowity" }, Teksty(wybrane).Take(3));
                Assert.Equal("Cena_netto", wybrane.SelectedItems[0].Text);
                Prywatne.Klik(f, "btWDol_Click");
                Prywatne.Klik(f, "btWDol_Click");
                Assert.Equal(new[] { "Indeks", "Stan_calkowity", "Wartośc_netto", "Cena_netto" }, Teksty(wybrane).Take(4));

                Prywatne.Klik(f, "btUsunZalWszystkie_Click");
                Assert.Empty(Teksty(wybrane));
                Assert.Equal(9, dostepne.Items.Count);
                Assert.Contains("Nie zaznaczono żadnej kolumny", Generuj(f).Single());
            });
        }

        [Fact]
        public void CsvCenySrednieMagazynuZNaglowkiemIPodsumowaniem()
        {
            List<string> komunikaty = null;
            Raport(f =>
            {
                Dodaj(f, "Indeks", "Prefiks", "Stan_calkowity", "Cena_netto", "Wartośc_netto", "Dostawca_kontrahent", "Numer_Pz");
                // The source is warehouse 1 only, with the company header and the summary switched
                // on.
                Zrodlo(f, "cbWarehouse", "ddListWarehouse", "Magazyn główny");
                Prywatne.Pole<CheckBox>(f, "cbAddCompanyName").Checked = true;
                Prywatne.Pole<CheckBox>(f, "cbAddSummary").Checked = true;
                komunikaty = Generuj(f, Dialogi.Plik(plik + ".csv"));
            });

            // Weighted average of PZ/1 (5 at 10.00) and PZ/2 (3 at 14.00); supplier and number from the newest PZ.
            string[] oczekiwane =
            {
                "Części Sp. z o.o.", "Długa 5/2", "00-950 Warszawa", "123-456-78-90", "Nazwa magazynu: Magazyn główny",
                "Indeks;Prefiks;Stan_calkowity;Cena_netto;Wartośc_netto;Dostawca_kontrahent;Numer_Pz",
                string.Join(";", "\"00123\"", "\"BOS\"", 8m, 11.50m, 92.00m, "Dostawca B", "PZ/2"),
                92.00m.ToString(), "8"
            };
            // (5 * 10 + 3 * 14) / 8 = 92 / 8 = 11.50, and the summary repeats value 92.00 and
            // quantity 8. Text cells are quoted, and NGK has no row because PZ/5 in warehouse 1
            // has nothing left.
            Assert.Equal(oczekiwane, File.ReadAllLines(plik + ".csv", Encoding.Default));
            Assert.Contains(komunikaty, t => t.Contains("Zapisano plik: " + plik + ".csv"));
        }

        [Fact]
        public void XlsxCenyPzFilii()
        {
            Raport(f =>
            {
                Prywatne.Klik(f, "btDodajZalWszystkie_Click");
                // With PZ prices and branch Filia Północ (warehouses 2 and 3), rows show delivery
                // prices: 2 x 12 = 24 and 4 x 7.5 = 30.
                Prywatne.Pole<RadioButton>(f, "rbPZPrice").Checked = true;
                Prywatne.Pole<RadioButton>(f, "rbXLSX").Checked = true;
                Prywatne.Pole<CheckBox>(f, "cbAddSummary").Checked = true;
                Zrodlo(f, "cbBranch", "ddListBranch", "Filia Północ");
                Generuj(f, Dialogi.Plik(plik + ".xlsx"));
            });

            using (var wb = new XLWorkbook(plik + ".xlsx"))
            {
                IXLWorksheet ws = wb.Worksheet(1);
                Assert.Equal("Raport konczacy rok remanentowy", ws.Name);
                // Reads the first nine cells of row n as strings.
                Func<int, string[]> wiersz = n => Enumerable.Range(1, 9).Select(k => ws.Cell(n, k).GetString()).ToArray();
                Assert.Equal("Nazwa filii: Filia Północ", ws.Cell(1, 1).GetString());
                Assert.Equal(new[] { "Prefiks", "Indeks", "Stan_calkowity", "Cena_netto", "Wartośc_netto", "Jednostka_miary", "Dostawca_kontrahent", "Numer_Pz", "Stawka_VAT" }, wiersz(2));
                Assert.Equal(new[] { "BOS", "00123", "2", "12", "24", "szt", "Dostawca A", "PZ/3", "23" }, wiersz(3));
                // Replacing commas makes the check independent of the current culture's decimal
                // separator.
                Assert.Equal(new[] { "NGK", "BP6", "4", "7.5", "30", "kpl", "Dostawca B", "PZ/4", "8" }, wiersz(4).Select(s => s.Replace(',', '.')));
                // The index cell is stored as text, so its leading zeros stay.
                Assert.Equal(XLDataType.Text, ws.Cell(3, 2).DataType);
                Assert.Equal(24m, ws.Cell(3, 5).GetValue<decimal>());
                // The summary rows give value 24 + 30 = 54.00 and quantity 2 + 4 = 6, and nothing
                // follows them.
                Assert.Equal(54.00m.ToString(), ws.Cell(5, 1).GetString());
                Assert.Equal("6", ws.Cell(6, 1).GetString());
                Assert.True(ws.Cell(7, 1).IsEmpty());
            }
        }

        [Fact]
        public void MagazynBezStanuNieDajePlikuABezWyboruSaWszystkieFilie()
        {
            List<string> komunikaty = null;
            Raport(f =>
            {
                Dodaj(f, "Indeks", "Stan_calkowity", "Numer_Pz");
                Zrodlo(f, "cbWarehouse", "ddListWarehouse", "Magazyn pusty");
                // The empty warehouse 3 yields a single message and no file.
                komunikaty = Generuj(f);
                Assert.False(File.Exists(plik + ".csv"));
                // Unticking the warehouse with no branch chosen reports over both branches.
                // Article 1 then has 5 + 3 + 2 = 10, and PZ/2 is its newest delivery with stock
                // left.
                Prywatne.Pole<CheckBox>(f, "cbWarehouse").Checked = false;
                Generuj(f, Dialogi.Plik(plik + ".csv"));
            });
            Assert.Contains("Nie znaleziono żadnych danych", komunikaty.Single());
            // Both branches; PZ/5 has nothing left, so it does not count as the newest PZ of BP6.
            Assert.Equal(new[] { "Indeks;Stan_calkowity;Numer_Pz", "\"00123\";10;PZ/2", "\"BP6\";4;PZ/4" }, File.ReadAllLines(plik + ".csv"));
        }
    }
}
