/*
 * Tests the article tab of the stocktake window over a snapshot. It covers importing counted
 * quantities from CSV, exporting chosen columns from the database or from the differences list,
 * and the summary with its difference export. It also covers editing a location, moving uncertain
 * reservations to a MinR document, and copying an index. The constructor rebuilds the tables and a
 * temp folder, and Artykul writes each article as an article row, a warehouse row and a snapshot
 * row. Each test opens the window with Okno, answers its windows through Dialogi in order, and
 * checks the list with Wiersz and the tables with Liczba.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.RemanentRynek;
using Xunit;

namespace RemanentRynek.Tests
{
    /// <summary>
    /// The Remanent tab: import and export of quantities, summary, article location, RZ to MinR,
    /// copying the index - on a snapshot of three articles of warehouse 1.
    /// </summary>
    public class ImportEksportTests
    {
        /// <summary>
        /// Scratch folder for CSV files, deleted and recreated for each test.
        /// </summary>
        private readonly string katalog = Path.Combine(Path.GetTempPath(), "rem_import_eksport");

        public ImportEksportTests()
        {
            BazaTestowa.Resetuj();
            if (Directory.Exists(katalog))
                Directory.Delete(katalog, true);
            Directory.CreateDirectory(katalog);
            // Book stock, LZ, RZ, counted, price: a surplus of 1, a shortage of 3 with RZ 3 (uncertain), book stock - LZ = 0.
            Artykul("AB", "00123", "Filtr oleju", 10, 2, 0, 9, 12.50m, "A-01");
            Artykul("AB", "555", "Pasek", 4, 0, 3, 1, 20m, "A-02");
            Artykul("CD", "7", "Świeca", 5, 5, 0, 0, 3m, "B-01");
            // Program.Start must succeed before any window is built.
            Assert.True(Program.Start());
        }

        /// <summary>
        /// Inserts the article and uses its art_id for the warehouse 1 row (location, book stock,
        /// LZ, RZ) and for the snapshot row with mig_id 1. That snapshot row's combined index is
        /// prefix plus index, e.g. AB00123, and its zone is the location.
        /// </summary>
        private static void Artykul(string prefiks, string indeks, string nazwa, decimal stan, decimal wz, decimal rez, decimal stw, decimal cena, string lok)
        {
            int id = (int)BazaTestowa.Wartosc("insert into artykuly (prefiks, indeks, nazwa) values (@p0, @p1, @p2) returning art_id", prefiks, indeks, nazwa);
            BazaTestowa.Sql("insert into magazyn_artykul (art_id, nr_magazynu, lokalizacja, stan_calkowity, stan_wz, stan_rezerwacji) values (@p0, 1, @p1, @p2, @p3, @p4)",
                id, lok, stan, wz, rez);
            BazaTestowa.Sql("insert into remanent_migawka (mig_id, nr_magazynu, art_id, prefiks_rem, indeks_rem, prefiks_indeks_rem, nazwa_rem, strefa_rem, " +
                "stan_calkowity, stan_wz, stan_rezerwacji, stan_stwierdzony, cena_zakupu) values (1, 1, @p0, @p1, @p2, @p1 || @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                id, prefiks, indeks, nazwa, lok, stan, wz, rez, stw, cena);
        }

        private static FmRemanentRynek Okno()
        {
            FmRemanentRynek okno = new FmRemanentRynek(null);
            okno.Show();
            return okno;
        }

        private static ContainerListViewItem Wiersz(FmRemanentRynek okno, string indeks)
        {
            // Finds the row whose column 3 holds exactly the index text. First throws when no row
            // matches.
            return Prywatne.Pole<ContainerListView>(okno, "tvArtykul").Items.Cast<ContainerListViewItem>().First(i => i.SubItems[3].Text == indeks);
        }

        private static void Zaznacz(FmRemanentRynek okno, string indeks)
        {
            Prywatne.Pole<ContainerListView>(okno, "tvArtykul").SetItemSelected(Wiersz(okno, indeks), true, true, true);
        }

        /// <summary>
        /// Casts the single value to decimal, so the SQL must return a numeric column.
        /// </summary>
        private static decimal Liczba(string sql)
        {
            return (decimal)BazaTestowa.Wartosc(sql);
        }

        [Fact]
        public void ImportUstawiaStanyIOdkladaNieznane()
        {
            string plik = Path.Combine(katalog, "import.csv");
            // Header names come in any case and order. The index in text form ="00123" and the
            // lower-case prefix still match AB 00123, while XX 999 matches nothing.
            File.WriteAllText(plik, "Indeks;uwagi;Stan Stwierdzony;prefiks\n=\"00123\";półka 2;7;ab\n999;;1;XX\n");
            // Unmatched rows go to ImportRemanentBledy.csv in the working directory, so any
            // earlier file is removed first.
            File.Delete("ImportRemanentBledy.csv");
            using (FmRemanentRynek okno = Okno())
            using (Dialogi d = new Dialogi(Dialogi.Wynik(DialogResult.OK), Dialogi.Plik(plik), Dialogi.Wynik(DialogResult.OK)))
            {
                // OK to the first message, the file, then OK to the result, which warns that not
                // every row was imported.
                Prywatne.Klik(okno, "btImpot_Click");
                // The counted 7 shows in column 10 and the note in column 15.
                Assert.Equal("7", Wiersz(okno, "00123").SubItems[10].Text);
                Assert.Equal("półka 2", Wiersz(okno, "00123").SubItems[15].Text);
                Assert.Contains("Nie wszystkie pozycje", d.Teksty.Last());
                okno.Close();
            }
            Assert.Equal(7m, Liczba("select stan_stwierdzony from remanent_migawka where indeks_rem = '00123'"));
            Assert.NotNull(BazaTestowa.Wartosc("select data_zmiany from remanent_migawka where indeks_rem = '00123'"));
            // Each unmatched row is written as prefix|index|counted|notes, ending with the empty
            // note.
            Assert.Equal(new[] { "XX|999|1|" }, File.ReadAllLines("ImportRemanentBledy.csv"));
        }

        [Fact]
        public void ImportBezKolumnyStanuOdrzucony()
        {
            string plik = Path.Combine(katalog, "zly.csv");
            File.WriteAllText(plik, "PREFIKS;INDEKS;ILOSC\nAB;00123;7\n");
            using (FmRemanentRynek okno = Okno())
            using (Dialogi d = new Dialogi(Dialogi.Wynik(DialogResult.OK), Dialogi.Plik(plik), Dialogi.Wynik(DialogResult.OK)))
            {
                Prywatne.Klik(okno, "btImpot_Click");
                // Three windows: the question, the file dialog and the header error. The refused
                // file leaves the counted 9 untouched.
                Assert.Equal(3, d.Teksty.Count);
                Assert.Contains("Pierwszy wiersz pliku musi być nagłówkiem", d.Teksty[2]);
                okno.Close();
            }
            Assert.Equal(9m, Liczba("select stan_stwierdzony from remanent_migawka where indeks_rem = '00123'"));
        }

        [Fact]
        public void EksportZBazyIZListyRoznic()
        {
            // Assigns user 1 to article 555, so the UZYTKOWNIK column has a name to show.
            BazaTestowa.Sql("update remanent_migawka set uzyt_id = 1 where indeks_rem = '555'");
            // Checks exactly the named columns, unchecks the rest, and confirms with the form's
            // AcceptButton.
            Func<string[], Action<Form>> wybierz = wybrane => f =>
            {
                CheckedListBox lista = Dialogi.Kontrolka<CheckedListBox>(f, "clbKolumny");
                for (int i = 0; i < lista.Items.Count; i++)
                    lista.SetItemChecked(i, wybrane.Contains(lista.Items[i]));
                ((Button)f.AcceptButton).PerformClick();
            };
            Action<Form> kolumny = wybierz(new[] { "PREFIKS", "INDEKS", "STAN CALK - LZ", "UZYTKOWNIK" });
            string plik = Path.Combine(katalog, "eksport.csv"), plikRoznic = Path.Combine(katalog, "roznice.csv");
            string plikBezFiltra = Path.Combine(katalog, "bez_filtra.csv"), plikBezKolumn = Path.Combine(katalog, "bez_kolumn.csv");
            using (FmRemanentRynek okno = Okno())
            {
                using (new Dialogi(Dialogi.Wynik(DialogResult.OK), kolumny, Dialogi.Plik(plik)))
                    Prywatne.Klik(okno, "btEksport_Click");
                // With lbRoznice visible, the export is taken from the differences list instead of
                // the database.
                Prywatne.Pole<Label>(okno, "lbRoznice").Visible = true;
                using (new Dialogi(Dialogi.Wynik(DialogResult.OK), kolumny, Dialogi.Plik(plikRoznic)))
                    Prywatne.Klik(okno, "btEksport_Click");
                Prywatne.Pole<Label>(okno, "lbRoznice").Visible = false;

                // A snapshot filter is set, but No to exporting only its range; then no column chosen.
                using (new Dialogi(f =>
                {
                    // Sets a snapshot filter on prefix CD, so the next exports also ask whether to
                    // export only that range.
                    Dialogi.Kontrolka<CheckBox>(f, "cbPrefiks").Checked = true;
                    Dialogi.Kontrolka<TextBox>(f, "edPrefiks").Text = "CD";
                    Dialogi.Kliknij(f, Dialogi.Kontrolka<Button>(f, "btZastosuj"));
                }))
                    Prywatne.Klik(okno, "btFiltr_Click");
                // No to the range question gives the same file as the unfiltered export.
                using (new Dialogi(Dialogi.Wynik(DialogResult.OK), kolumny, Dialogi.Plik(plikBezFiltra), Dialogi.Wynik(DialogResult.No)))
                    Prywatne.Klik(okno, "btEksport_Click");
                // With no column checked, the header and each row still produce a line, all of
                // them empty.
                using (new Dialogi(Dialogi.Wynik(DialogResult.OK), wybierz(new string[0]), Dialogi.Plik(plikBezKolumn), Dialogi.Wynik(DialogResult.No)))
                    Prywatne.Klik(okno, "btEksport_Click");
                okno.Close();
            }
            Assert.Equal(File.ReadAllLines(plik), File.ReadAllLines(plikBezFiltra));
            Assert.Equal(new[] { "", "", "" }, File.ReadAllLines(plikBezKolumn));
            // From the database only the rows with book stock - LZ above zero (not CD 7); from the list all its rows.
            string[] linie = File.ReadAllLines(plik, Encoding.Default);
            Assert.Equal("PREFIKS;INDEKS;STAN CALK - LZ;UZYTKOWNIK", linie[0]);
            Assert.Equal(3, linie.Length);
            // Book stock minus LZ is 10 - 2 = 8 and 4 - 0 = 4, and indexes are written as ="..."
            // text.
            Assert.StartsWith("AB;=\"00123\";8", linie[1]);
            Assert.StartsWith("AB;=\"555\";4", linie[2]);
            Assert.EndsWith(";Administrator", linie[2]);
            string[] zListy = File.ReadAllLines(plikRoznic, Encoding.Default);
            // The header plus all three list rows, CD 7 included with 0.
            Assert.Equal(4, zListy.Length);
            Assert.Contains("CD;=\"7\";0;", zListy);
        }

        [Fact]
        public void PodsumowanieIEksportRoznic()
        {
            string plik = Path.Combine(katalog, "podsum.csv");
            string[] wartosci = null;
            Action<Form> podsumowanie = f =>
            {
                // Reads the shortage and surplus totals, then chooses the differences export. The
                // OK click is posted with BeginInvoke, so it runs after this handler returns.
                wartosci = new[] { "lbIloscNie", "lbWartoscNie", "lbIloscNad", "lbWartoscNad" }.Select(n => Dialogi.Kontrolka<Label>(f, n).Text).ToArray();
                Dialogi.Kontrolka<RadioButton>(f, "rbRoznice").Checked = true;
                f.BeginInvoke((Action)(() => ((Button)f.AcceptButton).PerformClick()));
            };
            using (FmRemanentRynek okno = Okno())
            using (new Dialogi(podsumowanie, Dialogi.Plik(plik)))
            {
                Prywatne.Klik(okno, "btPodsumuj_Click");
                okno.Close();
            }
            // Shortage: 555 counted 1 of 4, so -3 x 20 = -60.00. Surplus: 00123 counted 9 against
            // 10 - 2 = 8, so +1 x 12.50.
            Assert.Equal(new[] { "-3", "-60.00", "1", "12.50" }, wartosci);
            string[] linie = File.ReadAllLines(plik, Encoding.Default);
            // The header plus the two articles with a difference. CD 7 matches its count and is
            // left out.
            Assert.Equal(3, linie.Length);
            // Fields are prefix, index, name, book stock - LZ, price, shortage and its value,
            // surplus and its value, then counted and its value (9 x 12.5 = 112.5). The comma swap
            // keeps the check independent of the decimal separator.
            Assert.Equal("AB;00123;Filtr oleju;8;12.5;0;0.0;1;12.5;9;112.5", linie[1].Replace(',', '.'));
            Assert.Equal("AB;555;Pasek;4;20;-3;-60;0;0;1;20", linie[2]);
        }

        [Fact]
        public void EdycjaArtykuluZmieniaLokalizacje()
        {
            using (FmRemanentRynek okno = Okno())
            using (Dialogi d = new Dialogi(f =>
            {
                // The new location is saved to both the warehouse row and the snapshot zone, and
                // is shown in column 0.
                Dialogi.Kontrolka<TextBox>(f, "edLokalizacja").Text = "C-07";
                ((Button)f.AcceptButton).PerformClick();
            }))
            {
                Zaznacz(okno, "00123");
                Prywatne.Klik(okno, "edytujArtykulToolStripMenuItem_Click");
                // The edit window's text names the selected article.
                Assert.Contains("Filtr oleju", d.Teksty[0]);
                Assert.Equal("C-07", Wiersz(okno, "00123").SubItems[0].Text);
                okno.Close();
            }
            Assert.Equal("C-07", BazaTestowa.Wartosc("select lokalizacja::text from magazyn_artykul where lokalizacja = 'C-07'"));
            Assert.Equal("C-07", BazaTestowa.Wartosc("select strefa_rem::text from remanent_migawka where indeks_rem = '00123'"));
        }

        private static string PrzeniesRZ(FmRemanentRynek okno)
        {
            // Yes to the move question and OK to the result, whose text is returned for the caller
            // to check.
            using (Dialogi d = new Dialogi(Dialogi.Wynik(DialogResult.Yes), Dialogi.Wynik(DialogResult.OK)))
            {
                Prywatne.Klik(okno, "btPrzeniesRZ_Click");
                Assert.Contains("Czy przenieść niepewne artykuły", d.Teksty[0]);
                return d.Teksty[1];
            }
        }

        [Fact]
        public void PrzeniesienieRZNaMinR()
        {
            using (FmRemanentRynek okno = Okno())
            {
                Assert.Contains("Niepewne artykuły przeniesiono na MinR", PrzeniesRZ(okno));
                okno.Close();
            }
            // One MinR document of kind Y, status Z, warehouse 1 and user 1, numbered MinR/1/ with
            // the current year.
            Assert.Equal("Y Z 1 1 MinR/1/" + DateTime.Now.Year, BazaTestowa.Wartosc("select rodzaj || ' ' || status || ' ' || nr_magazynu || ' ' || uzyt_id || ' ' || numer from dokumenty"));
            // Only article 555 is uncertain: 3 short with RZ 3. It is moved at its price of 20, so
            // netto is 3 x 20 = 60.
            Assert.Equal("555 3.000 20.00", BazaTestowa.Wartosc("select a.indeks || ' ' || p.ilosc || ' ' || p.cena_netto from pozycje p join artykuly a using (art_id)"));
            Assert.Equal(60m, Liczba("select netto from dokumenty"));
            // RZ has left the snapshot: book stock 4 - 3, RZ zero.
            Assert.Equal(1m, Liczba("select stan_calkowity + stan_rezerwacji from remanent_migawka where indeks_rem = '555'"));
        }

        [Fact]
        public void PrzeniesienieRZBlokadaBladIBrakNiepewnych()
        {
            // Adds a second user for the lock set below.
            BazaTestowa.Sql("insert into uzytkownicy (login, nazwisko_imie) values ('jan', 'Jan')");
            using (FmRemanentRynek okno = Okno())
            {
                // A row locked by another user is skipped, so not everything is moved.
                BazaTestowa.Sql("update remanent_migawka set blokada_uzyt_id = 2 where indeks_rem = '555'");
                Assert.Contains("Niepewne przeniesienie", PrzeniesRZ(okno));
                // Saving a line fails: message 700, and nothing is saved.
                BazaTestowa.Sql("update remanent_migawka set blokada_uzyt_id = null; alter table pozycje add check (ilosc < 0)");
                Assert.Contains("Błąd podczas zapisu danych", PrzeniesRZ(okno));
                // The failed save leaves no document, and RZ is still 3.
                Assert.Equal(0L, BazaTestowa.Wartosc("select count(*) from dokumenty"));
                Assert.Equal(3m, Liczba("select stan_rezerwacji from remanent_migawka where indeks_rem = '555'"));
                // The counted quantity covers RZ: there is nothing to move.
                BazaTestowa.Sql("update remanent_migawka set stan_stwierdzony = 3 where indeks_rem = '555'");
                Assert.Contains("Brak niepewnych artykułów", PrzeniesRZ(okno));
                okno.Close();
            }
        }

        [Fact]
        public void KopiowanieIndeksu()
        {
            using (FmRemanentRynek okno = Okno())
            {
                // Copy takes the selected row's index with its leading zeros.
                Zaznacz(okno, "00123");
                Prywatne.Klik(okno, "cmiKopiujIndeks_Click");
                Assert.Equal("00123", Clipboard.GetText());
                okno.Close();
            }
        }
    }
}
