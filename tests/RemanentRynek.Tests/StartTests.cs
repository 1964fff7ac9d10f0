/*
 * Checks what FmRemanentRynek shows after start depending on the user, and how the snapshot list
 * on its first tab pages, sorts, searches, filters and refreshes. The constructor adds a second
 * branch, two warehouses that differ in branch and terminal handling, and the user jan with two
 * rights rows. Migawka seeds a complete snapshot that the list tests read. Program.Start runs as
 * the default user unless StartJakoJan sets the user variable around it. Paging and sorting
 * handlers are called directly through Prywatne, and expected orders are worked from the seeded
 * prefixes and the 200-row page.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne;
using SelroTro.RemanentRynek;
using Xunit;
using CLArtRem = SelroTro.RemanentRynek.FmRemanentRynek.CLArtRem;

namespace RemanentRynek.Tests
{
    /// <summary>
    /// The window's start (tabs, warehouses, rights) and the snapshot list of the first tab.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// Message texts, used to compare the window and tab titles by number.
        /// </summary>
        private readonly CLKomunikaty teksty = new CLKomunikaty();

        public StartTests()
        {
            BazaTestowa.Resetuj();
            // The rights rows go to user id 2, the value the user filter below selects for jan.
            BazaTestowa.Sql("insert into filie values (2, 'FIL', 'Filia'); " +
                "insert into magazyny (nr_magazynu, filia_id, nazwa, obsluga_terminali) values (2, 1, 'Terminale', false), (3, 2, 'Obcy', true); " +
                "insert into uzytkownicy (login, nazwisko_imie, filia_id) values ('jan', 'Jan Kowalski', 1); " +
                "insert into prawa values (2, 'PMG'), (2, 'RED')");
        }

        /// <summary>
        /// 250 articles in warehouse 1 (prefixes AB, CD, EF in turn) and 5 in warehouse 2; every
        /// fourth counted with no difference, every ninth with a surplus, article 3 reserved.
        /// </summary>
        private static void Migawka()
        {
            // Prefixes follow i % 3: 0 gives AB, 1 CD and 2 EF, so article 3 is the first AB.
            // Stock is art_id % 7 + 1 and never zero. Every joined stock row gets a snapshot row
            // with mig_id 1, 255 in all. Multiples of 36 are hit by both updates and end with the
            // surplus.
            BazaTestowa.Sql("insert into artykuly (prefiks, indeks, nazwa) select (array['AB','CD','EF'])[i % 3 + 1], lpad(i::text, 5, '0'), 'Artykuł ' || i from generate_series(1, 250) i; " +
                "insert into magazyn_artykul (art_id, nr_magazynu, lokalizacja, stan_calkowity, stan_wz, stan_rezerwacji) select art_id, 1, 'A-' || art_id % 10, art_id % 7 + 1, 0, case art_id when 3 then 2 else 0 end from artykuly; " +
                "insert into magazyn_artykul (art_id, nr_magazynu, stan_calkowity) select art_id, 2, 3 from artykuly where art_id <= 5; " +
                "insert into remanent_migawka (mig_id, nr_magazynu, art_id, prefiks_rem, indeks_rem, prefiks_indeks_rem, nazwa_rem, strefa_rem, stan_calkowity, stan_rezerwacji, uzyt_id) " +
                "select 1, m.nr_magazynu, a.art_id, a.prefiks, a.indeks, a.prefiks || a.indeks, a.nazwa, m.lokalizacja, m.stan_calkowity, m.stan_rezerwacji, 1 from artykuly a join magazyn_artykul m using (art_id); " +
                "update remanent_migawka set stan_stwierdzony = stan_calkowity, data_zmiany = now() where art_id % 4 = 0; " +
                "update remanent_migawka set stan_stwierdzony = stan_calkowity + 1, data_zmiany = now() where art_id % 9 = 0");
        }

        private static void StartJakoJan()
        {
            // The variable is set only for the start and cleared in finally, so later starts in
            // the same process run as the default user again.
            Environment.SetEnvironmentVariable("REMANENT_UZYTKOWNIK", "jan");
            try
            {
                Assert.True(Program.Start());
            }
            finally
            {
                Environment.SetEnvironmentVariable("REMANENT_UZYTKOWNIK", null);
            }
        }

        private static string[] Indeksy(ContainerListView lista)
        {
            // Column 4 holds prefix plus index, e.g. AB00003.
            return lista.Items.Cast<ContainerListViewItem>().Select(x => x.SubItems[4].Text).ToArray();
        }

        [Fact]
        public void AdministratorWidziWszystkieZakladkiIMagazyny()
        {
            BazaTestowa.Sql("update magazyny set obsluga_terminali = true where nr_magazynu = 2");
            Assert.True(Program.Start());
            FmRemanentRynek okno = new FmRemanentRynek(null);
            okno.Show();
            Assert.Equal(teksty.ZwrocTekst(895), okno.Text);
            TabControl zakladki = Prywatne.Pole<TabControl>(okno, "tabControl1");
            // Titles of the first three tabs are compared by text number; the fourth is only
            // counted.
            Assert.Equal(new[] { 206, 2251, 800 }.Select(teksty.ZwrocTekst), zakladki.TabPages.Cast<TabPage>().Take(3).Select(p => p.Text));
            Assert.Equal(4, zakladki.TabPages.Count);
            // The administrator gets all three warehouses, across both branches.
            Assert.Equal(3, Prywatne.Pole<ComboBox>(okno, "cbMagazyn").Items.Count);
            Assert.True(Prywatne.Pole<ToolStripButton>(okno, "btSnapshot").Enabled);
            // Escape closes and disposes the window.
            Prywatne.Wywolaj(okno, "FmRemanent_KeyDown", null, new KeyEventArgs(Keys.Escape));
            Assert.True(okno.IsDisposed);
        }

        [Fact]
        public void UzytkownikBezPrawaREPWidziTylkoRemanentIMagazynyFilii()
        {
            StartJakoJan();
            FmRemanentRynek okno = new FmRemanentRynek(null);
            okno.Show();
            TabControl zakladki = Prywatne.Pole<TabControl>(okno, "tabControl1");
            // Only the stocktake tab remains for jan.
            Assert.Equal(new[] { "pageRem" }, zakladki.TabPages.Cast<TabPage>().Select(p => p.Name));
            // jan sees the two warehouses of his branch 1, not warehouse 3 of branch 2.
            Assert.Equal(2, Prywatne.Pole<ComboBox>(okno, "cbMagazyn").Items.Count);
            // jan may import but not take a snapshot.
            Assert.False(Prywatne.Pole<ToolStripButton>(okno, "btSnapshot").Enabled);
            Assert.True(Prywatne.Pole<ToolStripButton>(okno, "btImpot").Enabled);
            Prywatne.Klik(okno, "btZamknij_Click");
            Assert.True(okno.IsDisposed);
        }

        [Fact]
        public void BezZakladkiDokumentowKomisMaMagazyny()
        {
            // Without REP the documents tab goes, so the consignment tab is the third one.
            BazaTestowa.Sql("update magazyny set obsluga_terminali = true where nr_magazynu = 2");
            StartJakoJan();
            using (FmRemanentRynek okno = new FmRemanentRynek(null))
            {
                okno.Show();
                TabControl zakladki = Prywatne.Pole<TabControl>(okno, "tabControl1");
                Assert.Equal(new[] { "pageRem", "pageRemCz", "pageRemKom" }, zakladki.TabPages.Cast<TabPage>().Select(p => p.Name));
                zakladki.SelectedTab = Prywatne.Pole<TabPage>(okno, "pageRemKom");
                Assert.Equal(2, Prywatne.Pole<ComboBox>(okno, "cbMagazynKomis").Items.Count);
            }
        }

        [Fact]
        public void ListaMigawkiStronicujeSortujeISzuka()
        {
            Migawka();
            Assert.True(Program.Start());
            using (FmRemanentRynek okno = new FmRemanentRynek(null))
            {
                okno.Show();
                ContainerListView lista = Prywatne.Pole<ContainerListView>(okno, "tvArtykul");
                // Warehouse 1 has 250 rows and a page holds 200, sorted by full index, so AB00003
                // comes first.
                Assert.Equal(200, lista.Items.Count);
                Assert.Equal("AB00003", Indeksy(lista)[0]);

                // End loads the last page, still 200 rows, ending with the highest EF index, 248.
                Prywatne.Wywolaj(okno, "tvArtykul_ZmianaStrony", null, new StronaEventArgs(Keys.End));
                Assert.Equal("EF00248", Indeksy(lista).Last());
                Assert.Equal(200, lista.Items.Count);

                Prywatne.Wywolaj(okno, "tvArtykul_ZmianaStrony", null, new StronaEventArgs(Keys.Home));
                string[] przed = Indeksy(lista);
                // Next moves by 50 rows: the old rows 50-199 become the first 150.
                Prywatne.Wywolaj(okno, "tvArtykul_ZmianaStrony", null, new StronaEventArgs(Keys.Next));
                Assert.Equal(przed.Skip(50), Indeksy(lista).Take(150));
                Assert.Equal(200, lista.Items.Count);
                // Prior returns exactly to the first page.
                Prywatne.Wywolaj(okno, "tvArtykul_ZmianaStrony", null, new StronaEventArgs(Keys.Prior));
                Assert.Equal(przed, Indeksy(lista));

                TextBox filtr = Prywatne.Pole<TextBox>(okno, "edFiltr");
                filtr.Text = "CD00202";
                // The typing timer's tick runs the search: a found index is selected, and an
                // unknown one turns the box red.
                Prywatne.Klik(okno, "timKlawisz_Tick");
                Assert.Equal("CD00202", lista.SelectedItems[0].SubItems[4].Text);
                filtr.Text = "ZZ";
                Prywatne.Klik(okno, "timKlawisz_Tick");
                Assert.Equal(Color.Red, filtr.ForeColor);

                Prywatne.Wywolaj(okno, "tvArtykul_ColumnClick", null, new ContainerListViewEventArgs(lista.Columns[5]));
                // Sorting by the name column as text puts Artykuł 10 right after Artykuł 1.
                Assert.Equal("Artykuł 1", lista.Items[0].SubItems[5].Text);
                Assert.Equal("Artykuł 10", lista.Items[1].SubItems[5].Text);

                // Paging by 50 also holds under another sort column.
                Prywatne.Wywolaj(okno, "tvArtykul_ColumnClick", null, new ContainerListViewEventArgs(lista.Columns[7]));
                przed = Indeksy(lista);
                Prywatne.Wywolaj(okno, "tvArtykul_ZmianaStrony", null, new StronaEventArgs(Keys.Next));
                Assert.Equal(przed.Skip(50), Indeksy(lista).Take(150));
            }
        }

        [Fact]
        public void ListaMigawkiStronicujePoPustejWartosciINrMigawki()
        {
            // Rows 1-200 by note have none, so the page boundary has an empty value.
            Migawka();
            // Only 50 warehouse-1 rows get a note, so the first 200 by note all share the empty
            // value. Next must therefore continue at row 201 by rs_id.
            BazaTestowa.Sql("update remanent_migawka set uwagi = 'x' where art_id % 5 = 0 and nr_magazynu = 1");
            Assert.True(Program.Start());
            using (FmRemanentRynek okno = new FmRemanentRynek(null))
            {
                okno.Show();
                ContainerListView lista = Prywatne.Pole<ContainerListView>(okno, "tvArtykul");
                Prywatne.Wywolaj(okno, "tvArtykul_ColumnClick", null, new ContainerListViewEventArgs(lista.Columns[15]));
                string[] przed = Indeksy(lista);
                Prywatne.Wywolaj(okno, "tvArtykul_ZmianaStrony", null, new StronaEventArgs(Keys.Next));
                Assert.Equal(przed.Skip(50), Indeksy(lista).Take(150));
                // Page one plus the last 50 rows of page two give all 250 rows in note, rs_id
                // order, so no row is lost or repeated at the boundary.
                Assert.Equal(BazaTestowa.Wartosc("select string_agg(prefiks_indeks_rem, ',' order by uwagi, rs_id) from v_remanent_migawka where nr_magazynu = 1"),
                    string.Join(",", przed.Concat(Indeksy(lista).Skip(150))));
                // Refresh keeps the selected first row at the top and still shows 200 distinct
                // rows.
                lista.SetItemSelected(lista.Items[0], true, true, true);
                Prywatne.Klik(okno, "btOdswiez_Click");
                Assert.Equal(przed.Skip(50).Take(1), Indeksy(lista).Take(1));
                Assert.Equal(200, Indeksy(lista).Distinct().Count());
                // Prior after the refresh still lands on the first page.
                Prywatne.Wywolaj(okno, "tvArtykul_ZmianaStrony", null, new StronaEventArgs(Keys.Prior));
                Assert.Equal(przed, Indeksy(lista));

                // The snapshot number has no sort key of its own: the full-index order.
                Prywatne.Wywolaj(okno, "tvArtykul_ColumnClick", null, new ContainerListViewEventArgs(lista.Columns[16]));
                przed = Indeksy(lista);
                Prywatne.Wywolaj(okno, "tvArtykul_ZmianaStrony", null, new StronaEventArgs(Keys.Next));
                Assert.Equal(BazaTestowa.Wartosc("select string_agg(prefiks_indeks_rem, ',' order by prefiks_indeks_rem, rs_id) from v_remanent_migawka where nr_magazynu = 1"),
                    string.Join(",", przed.Concat(Indeksy(lista).Skip(150))));
            }
        }

        [Fact]
        public void ListaMigawkiFiltrujeOdswiezaIZmieniaMagazyn()
        {
            Migawka();
            Assert.True(Program.Start());
            using (FmRemanentRynek okno = new FmRemanentRynek(null))
            {
                okno.Show();
                ContainerListView lista = Prywatne.Pole<ContainerListView>(okno, "tvArtykul");
                // Only-differences: every row has a nonzero difference, shown in red in column 11.
                Prywatne.Pole<RadioButton>(okno, "rbTylkoRoznice").Checked = true;
                Assert.All(lista.Items.Cast<ContainerListViewItem>(), x => Assert.NotEqual(0m, ((CLArtRem)x.Tag).Roznica));
                Assert.Equal(Color.Red, lista.Items[0].SubItems[11].ForeColor);
                Prywatne.Pole<RadioButton>(okno, "rbTylkoNiepoliczone").Checked = true;
                // Only-uncounted: 62 multiples of 4 and 27 of 9 were counted, 6 multiples of 36
                // being both, which leaves 250 - 83 = 167.
                Assert.Equal(250 - 62 - 28 + 7, lista.Items.Count);
                Prywatne.Pole<RadioButton>(okno, "rbWszystkie").Checked = true;

                // CD articles whose names start with Artykuł 1, listed in full-index order.
                using (new Dialogi(f =>
                {
                    Dialogi.Kontrolka<CheckBox>(f, "cbPrefiks").Checked = true;
                    Dialogi.Kontrolka<TextBox>(f, "edPrefiks").Text = "CD";
                    Dialogi.Kontrolka<CheckBox>(f, "cbNazwa").Checked = true;
                    Dialogi.Kontrolka<TextBox>(f, "edNazwa").Text = "Artykuł 1*";
                    Dialogi.Kliknij(f, Dialogi.Kontrolka<Button>(f, "btZastosuj"));
                }))
                    Prywatne.Klik(okno, "btFiltr_Click");
                Assert.Equal(new[] { "CD00001", "CD00010", "CD00013", "CD00016", "CD00019" }, Indeksy(lista).Take(5));
                // btWylaczFiltr switches the filter off and brings back a full page.
                using (new Dialogi(f => Dialogi.Kliknij(f, Dialogi.Kontrolka<Button>(f, "btWylaczFiltr"))))
                    Prywatne.Klik(okno, "btFiltr_Click");
                Assert.Equal(200, lista.Items.Count);

                // jan has counted nothing: an empty list, where End finds no last row. Switched off, his
                // filter is not applied with the next one.
                using (new Dialogi(f =>
                {
                    Dialogi.Kontrolka<CheckBox>(f, "cbUzytkownik").Checked = true;
                    Dialogi.Kontrolka<ComboBox>(f, "edUzytkownik").SelectedValue = 2;
                    Dialogi.Kliknij(f, Dialogi.Kontrolka<Button>(f, "btZastosuj"));
                }))
                    Prywatne.Klik(okno, "btFiltr_Click");
                Assert.Equal(0, lista.Items.Count);
                // End on the empty list must not fail.
                Prywatne.Wywolaj(okno, "tvArtykul_ZmianaStrony", null, new StronaEventArgs(Keys.End));
                using (new Dialogi(f => Dialogi.Kliknij(f, Dialogi.Kontrolka<Button>(f, "btWylaczFiltr"))))
                    Prywatne.Klik(okno, "btFiltr_Click");
                // Applying with nothing ticked shows 200 rows again.
                using (new Dialogi(f => Dialogi.Kliknij(f, Dialogi.Kontrolka<Button>(f, "btZastosuj"))))
                    Prywatne.Klik(okno, "btFiltr_Click");
                Assert.Equal(200, lista.Items.Count);

                lista.SetItemSelected(lista.Items[5], true, true, true);
                int rs_id = ((CLArtRem)lista.Items[5].Tag).rs_id;
                // Changes the selected row in the database behind the window: count 99 and a lock
                // by user 1.
                BazaTestowa.Sql("update remanent_migawka set stan_stwierdzony = 99, blokada_uzyt_id = 1 where rs_id = @p0", rs_id);
                // Refresh keeps the same row selected, shows the new count and paints the row
                // blue.
                Prywatne.Klik(okno, "btOdswiez_Click");
                CLArtRem wiersz = (CLArtRem)lista.SelectedItems[0].Tag;
                Assert.Equal(rs_id, wiersz.rs_id);
                Assert.Equal(99m, wiersz.stan_stwierdzony);
                Assert.Equal(Color.Blue, lista.SelectedItems[0].ForeColor);

                // Seeded stock is at least 1, so only-nonzero keeps the full page.
                Prywatne.Pole<CheckBox>(okno, "cbTylkoNiezerowe").Checked = true;
                Assert.Equal(200, lista.Items.Count);
                // Warehouse 2 holds only articles 1-5.
                Prywatne.Pole<ComboBox>(okno, "cbMagazyn").SelectedValue = 2;
                Assert.Equal(5, lista.Items.Count);
            }
        }
    }
}
