/*
 * Tests the stocktake window's posting, closing and stock-report actions against a freshly reset
 * database. Each test seeds documents or snapshot rows and opens the window. It calls a private
 * click handler through reflection, while a Dialogi instance answers the modal windows that the
 * handler opens, in queue order. It then checks document statuses, stock levels, posted items and
 * the CSV file written under the RemanentRynek directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne;
using SelroTro.RemanentRynek;
using Xunit;

namespace RemanentRynek.Tests
{
    // Posting the snapshot, closing the stocktake and the stock report in the stocktake window.
    public class ZamkniecieTests
    {
        /// <summary>
        /// Source of the expected text for message 915, which is compared with what the second
        /// dialog displayed.
        /// </summary>
        private readonly CLKomunikaty teksty = new CLKomunikaty();

        /// <summary>
        /// xUnit builds a new instance for every test, so every test starts from the same seeded
        /// state.
        /// </summary>
        public ZamkniecieTests()
        {
            BazaTestowa.Resetuj();
            // Branch 2 has no main warehouse; four articles, 10 pcs each in warehouse 1, from deliveries at 5.00.
            BazaTestowa.Sql("insert into filie values (2, 'FIL', 'Filia');" +
                "insert into magazyny (nr_magazynu, filia_id, nazwa) values (2, 2, 'Filia 2');" +
                "insert into artykuly (prefiks, indeks, nazwa) values ('AB', '100', 'Filtr'), ('AB', '200', 'Pasek'), ('AB', '300', 'Olej'), ('AB', '400', 'Lampa');" +
                "insert into magazyn_artykul (art_id, nr_magazynu, stan_calkowity) select art_id, 1, 10 from artykuly;" +
                "insert into dostawy (art_id, nr_magazynu, nr_pz, data, cena_zakupu, ilosc, pozostalo) select art_id, 1, 'PZ/' || art_id, '2026-01-01', 5, 10, 10 from artykuly");
            // Removing old report files lets Raport() return only what the current test wrote.
            if (Directory.Exists("RemanentRynek"))
                Directory.Delete("RemanentRynek", true);
        }

        /// <summary>
        /// The document is always created in branch 1, warehouse 1. A nonzero edycja or znacznik is
        /// how the tests mark a document as being edited (edycja 5) or as partial (znacznik 16384).
        /// </summary>
        private static int Dok(string rodzaj, string numer, int edycja = 0, int znacznik = 0)
        {
            return (int)BazaTestowa.Wartosc("insert into dokumenty (rodzaj, numer, filia_id, nr_magazynu, edycja_id, znacznik) values (@p0, @p1, 1, 1, @p2, @p3) returning dok_id",
                rodzaj, numer, edycja, znacznik);
        }

        private static void Poz(int dok, int art, decimal ilosc) => BazaTestowa.Sql("insert into pozycje (dok_id, art_id, ilosc, cena_netto) values (@p0, @p1, @p2, 5)", dok, art, ilosc);

        private static string Status(int dok) => BazaTestowa.Wartosc("select status from dokumenty where dok_id = @p0", dok).ToString();

        private static decimal Stan(int art) => (decimal)BazaTestowa.Wartosc("select stan_calkowity from magazyn_artykul where art_id = @p0", art);

        /// <summary>
        /// Copies the article's prefix, index and name into the snapshot row, all rows sharing
        /// mig_id 1. data_zmiany is now() only when policzony is true and null otherwise.
        /// </summary>
        private static void Migawka(int mag, int art, decimal calk, decimal wz, decimal stwierdzony, decimal cena, bool policzony, bool zerowanie = false)
        {
            BazaTestowa.Sql("insert into remanent_migawka (mig_id, nr_magazynu, art_id, prefiks_rem, indeks_rem, prefiks_indeks_rem, nazwa_rem, stan_calkowity, stan_wz, stan_stwierdzony, cena_zakupu, data_zmiany, zerowanie) " +
                "select 1, @p0, art_id, prefiks, indeks, prefiks || indeks, nazwa, @p2, @p3, @p4, @p5, case when @p6 then now() end, @p7 from artykuly where art_id = @p1",
                mag, art, calk, wz, stwierdzony, cena, policzony, zerowanie);
        }

        private static FmRemanentRynek Okno(bool dokumenty)
        {
            // Program.Start must succeed before the window is built.
            Assert.True(Program.Start());
            FmRemanentRynek okno = new FmRemanentRynek(null);
            okno.Show();
            if (dokumenty)
                Prywatne.Pole<TabControl>(okno, "tabControl1").SelectedTab = Prywatne.Pole<TabPage>(okno, "pageDok");
            return okno;
        }

        private static ContainerListViewItem Dokument(FmRemanentRynek okno, bool niedobory)
        {
            // Checking the radio button switches the list between deficit and surplus documents.
            // Single() requires exactly one listed document.
            Prywatne.Pole<RadioButton>(okno, niedobory ? "rbNiedR" : "rbNadwR").Checked = true;
            return Prywatne.Pole<ContainerListView>(okno, "tvDokumenty").Items.Cast<ContainerListViewItem>().Single();
        }

        private static string[] Raport() => Directory.Exists("RemanentRynek") ? Directory.GetFiles("RemanentRynek") : new string[0];

        [Fact]
        public void PrzeksiegowanieTworzyPlusRIMinRZRoznicMigawkiFilii()
        {
            // Expected postings are counted minus (total minus released): article 1 gives 12−10=+2
            // at 5 (value 10,00), article 2 gives 7−10=−3 at 4. Article 3 is uncounted and not
            // zeroed, so it has no item. Article 4 is zeroed, giving 0−(4−1)=−3 at 2. The deficit
            // total is 3·4+3·2=18,00.
            Migawka(1, 1, 10, 0, 12, 5, true);
            Migawka(1, 2, 10, 0, 7, 4, true);
            Migawka(1, 3, 5, 0, 0, 3, false);
            Migawka(1, 4, 4, 1, 0, 2, false, true);
            Migawka(2, 1, 1, 0, 3, 5, true);
            using (FmRemanentRynek okno = Okno(false))
            {
                ContainerListView lista = Prywatne.Pole<ContainerListView>(okno, "tvArtykul");
                // Only the four warehouse 1 rows are listed; the warehouse 2 row is not.
                Assert.Equal(4, lista.Items.Count);
                // The first answer confirms the posting with Yes. The second closes the follow-up
                // window, whose text must contain message 915.
                using (Dialogi d = new Dialogi(Dialogi.Wynik(DialogResult.Yes), Dialogi.Wynik(DialogResult.OK)))
                {
                    Prywatne.Klik(okno, "btPrzeksieguj_Click");
                    Assert.Contains(teksty.ZwrocTekst(915), d.Teksty[1]);
                }
                Assert.Equal(0, lista.Items.Count);

                Prywatne.Pole<TabControl>(okno, "tabControl1").SelectedTab = Prywatne.Pole<TabPage>(okno, "pageDok");
                Assert.Equal("10,00", Dokument(okno, false).SubItems[3].Text);
                Assert.StartsWith("MinR/", Dokument(okno, true).Text);
                Assert.Equal("18,00", Dokument(okno, true).SubItems[3].Text);
                okno.Close();
            }
            var poz = SelroTro.Zwrotnica.Polaczenie.Tabela("select d.rodzaj || p.art_id || ':' || p.ilosc::float || '@' || p.cena_netto::float from pozycje p join dokumenty d using (dok_id) order by d.rodzaj, p.art_id")
                .Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString());
            Assert.Equal(new[] { "N1:2@5", "Y2:3@4", "Y4:3@2" }, poz);
            // Posting removes warehouse 1's snapshot rows and keeps the one row for warehouse 2.
            Assert.Equal(1L, BazaTestowa.Wartosc("select count(*) from remanent_migawka where nr_magazynu = 2"));
            Assert.Equal(1L, BazaTestowa.Wartosc("select count(*) from remanent_migawka"));
        }

        [Fact]
        public void ZamkniecieOdmowionePrzyEdycjiINiezakonczonychLokalizacjachKomisu()
        {
            int p = Dok("N", "PlusR/1", edycja: 5);
            using (FmRemanentRynek okno = Okno(true))
            {
                // With no queued answers, each dialog is cancelled after its text is recorded.
                using (Dialogi d = new Dialogi())
                {
                    Prywatne.Klik(okno, "btZamknijRem_Click");
                    Assert.Contains("dopóki nie wszystkie PlusR i MinR zostaną zamknięte", d.Teksty.Single());
                }
                // Only K-01 should be reported: K-02 has status T and P-01 is not a consignment
                // location.
                BazaTestowa.Sql("update dokumenty set edycja_id = 0; insert into lokalizacje (nr_magazynu, nazwa, komis, status) values (1, 'K-01', true, 'N'), (1, 'K-02', true, 'T'), (1, 'P-01', false, 'N')");
                using (Dialogi d = new Dialogi())
                {
                    Prywatne.Klik(okno, "btZamknijRem_Click");
                    Assert.EndsWith(" Niezakończone lokalizacje : " + Environment.NewLine + "Magazyn główny: K-01", d.Teksty.Single());
                }
                okno.Close();
            }
            // The refused closes leave the edited document at status Z.
            Assert.Equal("Z", Status(p));
        }

        [Fact]
        public void ZamkniecieZamykaNajpierwCzescioweAPotemWszystkieIPiszeRaport()
        {
            int c = Dok("N", "PlusCz/1", znacznik: 16384);
            Poz(c, 3, 1);
            int p = Dok("N", "PlusR/2");
            Poz(p, 1, 2);
            int m = Dok("Y", "MinR/3");
            Poz(m, 2, 4);
            using (FmRemanentRynek okno = Okno(true))
            {
                // Yes then No closes only the partial document (status W). Its 1 pc raises article
                // 3 from 10 to 11, the others stay Z and no report is written.
                using (new Dialogi(Dialogi.Wynik(DialogResult.Yes), Dialogi.Wynik(DialogResult.No)))
                    Prywatne.Klik(okno, "btZamknijRem_Click");
                Assert.Equal("WZZ", Status(c) + Status(p) + Status(m));
                Assert.Equal(11, Stan(3));
                Assert.Empty(Raport());

                // Answering Yes twice closes the remaining documents and writes the report. Stocks
                // become 10+2=12 and 10−4=6, article 3 keeps 11 and article 4 keeps 10.
                using (new Dialogi(Dialogi.Wynik(DialogResult.Yes), Dialogi.Wynik(DialogResult.Yes)))
                    Prywatne.Klik(okno, "btZamknijRem_Click");
                okno.Close();
            }
            Assert.Equal("WWW", Status(c) + Status(p) + Status(m));
            Assert.Equal(new[] { 12m, 6m, 11m, 10m }, Enumerable.Range(1, 4).Select(Stan));
            Assert.Contains("AB;200;Pasek;6;5,00;PZ/2", File.ReadAllLines(Raport().Single()));
        }

        [Fact]
        public void RaportStanowPiszePlikDostawNaFilieZMagazynemGlownym()
        {
            // Article 4 has nothing left and article 2 keeps 3. PZ/9 adds 1.5 at 6.50 to article 1
            // in warehouse 1, while PZ/8 belongs to warehouse 2.
            BazaTestowa.Sql("update dostawy set pozostalo = 0 where art_id = 4; update dostawy set pozostalo = 3 where art_id = 2;" +
                "insert into dostawy (art_id, nr_magazynu, nr_pz, data, cena_zakupu, ilosc, pozostalo) values (1, 1, 'PZ/9', '2026-02-01', 6.5, 2, 1.5), (1, 2, 'PZ/8', '2026-02-01', 6, 2, 2)");
            using (FmRemanentRynek okno = Okno(false))
            {
                using (new Dialogi(Dialogi.Wynik(DialogResult.Yes)))
                    Prywatne.Klik(okno, "tsbRaport_Click");
                okno.Close();
            }
            string plik = Raport().Single();
            Assert.StartsWith("RaportRemCEN", Path.GetFileName(plik));
            // Rows come only from warehouse 1 deliveries with stock left, ordered by article and
            // then delivery, with quantities and prices in comma decimal format.
            Assert.Equal(new[] { "Prefiks;Indeks;Nazwa;Ilość;Cena;Numer PZ", "AB;100;Filtr;10;5,00;PZ/1", "AB;100;Filtr;1,5;6,50;PZ/9", "AB;200;Pasek;3;5,00;PZ/2", "AB;300;Olej;10;5,00;PZ/3" },
                File.ReadAllLines(plik, System.Text.Encoding.Default));
        }
    }
}
