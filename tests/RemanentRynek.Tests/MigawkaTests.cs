/*
 * Drives the snapshot buttons of FmRemanentRynek against a reset test database and checks what
 * they leave behind: rows in remanent_migawka, the list on the first tab and the texts shown in
 * dialogs. The constructor seeds articles, stock, deliveries and one reservation, then starts the
 * program. Each test opens the window and clicks a private handler through Prywatne.Klik inside a
 * Dialogi scope. The answers given to that scope fill the filter window and reply to the questions
 * that follow. Afterwards the test counts rows with Ile, and the expected counts are worked from
 * the art_id arithmetic of the seed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne;
using SelroTro.RemanentRynek;
using Xunit;

namespace RemanentRynek.Tests
{
    public class MigawkaTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test starts from the reset database
        /// with the same seed.
        /// </summary>
        public MigawkaTests()
        {
            BazaTestowa.Resetuj();
            // 250 articles in warehouse 1 (AB 1-100, CD 101-200, EF 201-250; stock art_id % 3, LZ 1
            // on every fifth, location R<art_id % 4>-01, shelf S<art_id % 4>), the even ones also in
            // warehouse 2 with stock 5; in warehouse 1 an older PZ at 10 and a newer one at 12.5, in warehouse 2
            // a still newer one at 99; AB007 has a reservation.
            BazaTestowa.Sql("insert into magazyny (nr_magazynu, filia_id, nazwa) values (2, 1, 'Drugi');" +
                "insert into artykuly (prefiks, indeks, nazwa) select case when i <= 100 then 'AB' when i <= 200 then 'CD' else 'EF' end, " +
                "lpad(i::text, 3, '0'), case when i % 10 = 0 then 'Filtr ' else 'Pasek ' end || i from generate_series(1, 250) i;" +
                "insert into magazyn_artykul (art_id, nr_magazynu, lokalizacja, lokalizacja_strefa, stan_calkowity, stan_wz) " +
                "select art_id, 1, 'R' || (art_id % 4) || '-01', 'S' || (art_id % 4), art_id % 3, case when art_id % 5 = 0 then 1 else 0 end from artykuly;" +
                "insert into magazyn_artykul (art_id, nr_magazynu, stan_calkowity) select art_id, 2, 5 from artykuly where art_id % 2 = 0;" +
                "insert into dostawy (art_id, nr_magazynu, nr_pz, data, cena_zakupu, ilosc, pozostalo) " +
                "select art_id, 1, 'PZ/1', now() - interval '10 days', 10, 5, 0 from artykuly union all " +
                "select art_id, 1, 'PZ/2', now() - interval '1 day', 12.5, 5, 5 from artykuly union all " +
                "select art_id, 2, 'PZ/3', now(), 99, 1, 1 from artykuly where art_id % 2 = 0;" +
                "insert into rezerwacje (art_id, nr_magazynu, ilosc, nr_dokumentu) values (7, 1, 2, 'ZK/7/2024');" +
                "update magazyn_artykul set stan_rezerwacji = 2 where art_id = 7 and nr_magazynu = 1");
            // The start is asserted here, so a failed start stops each test before any window is
            // opened.
            Assert.True(Program.Start());
        }

        /// <summary>
        /// Only ever ticks the box. Where a box must be cleared, Checked is assigned directly, as
        /// Prefiks does for cbZerujStany.
        /// </summary>
        private static void Zaznacz(Form f, string nazwa)
        {
            Dialogi.Kontrolka<CheckBox>(f, nazwa).Checked = true;
        }

        /// <summary>
        /// An answer for FmFiltrArt: sets the fields and presses Zapisz (after the timer tick, so that
        /// the window's questions get answers too); if the window is still open, cancels it.
        /// </summary>
        private static Action<Form> Filtr(Action<Form> ustaw)
        {
            return f =>
            {
                ustaw(f);
                f.BeginInvoke((Action)(() =>
                {
                    ((Button)f.AcceptButton).PerformClick();
                    // DialogResult is still None when Zapisz left the window open. Forcing Cancel
                    // ends the modal loop instead of leaving the test waiting on the window.
                    if (f.DialogResult == DialogResult.None)
                        f.DialogResult = DialogResult.Cancel;
                }));
            };
        }

        /// <summary>
        /// Prefix filter answer: it ticks cbPrefiks and writes the comma-separated list as given,
        /// e.g. "AB, CD". cbZerujStany is assigned either way, so the default false leaves it
        /// unticked.
        /// </summary>
        private static Action<Form> Prefiks(string prefiks, bool zeruj = false)
        {
            return Filtr(f =>
            {
                Zaznacz(f, "cbPrefiks");
                Dialogi.Kontrolka<TextBox>(f, "edPrefiks").Text = prefiks;
                Dialogi.Kontrolka<CheckBox>(f, "cbZerujStany").Checked = zeruj;
            });
        }

        /// <summary>
        /// Ready answers for yes/no and OK questions, built once and shared by all tests.
        /// </summary>
        private static readonly Action<Form> Tak = Dialogi.Wynik(DialogResult.Yes);
        private static readonly Action<Form> OK = Dialogi.Wynik(DialogResult.OK);

        /// <summary>
        /// Counts snapshot rows matching a raw SQL condition pasted after where, and the default
        /// "true" counts them all. The cast to long matches count(*) coming back as a 64-bit
        /// integer.
        /// </summary>
        private static long Ile(string warunek = "true")
        {
            return (long)BazaTestowa.Wartosc("select count(*) from remanent_migawka where " + warunek);
        }

        /// <summary>
        /// Returns the first row's values in column order. Rows[0] throws on an empty result, so a
        /// missing snapshot row fails the test.
        /// </summary>
        private static object[] Wiersz(string sql)
        {
            return SelroTro.Zwrotnica.Polaczenie.Tabela(sql).Rows[0].ItemArray;
        }

        /// <summary>
        /// Message text by its number, so assertions match what the window shows without copying
        /// the wording.
        /// </summary>
        private static string Tekst(int nr)
        {
            return new CLKomunikaty().ZwrocTekst(nr);
        }

        /// <summary>
        /// The window is shown, not just created, so its load code has run before the test clicks
        /// anything.
        /// </summary>
        private static FmRemanentRynek Okno()
        {
            FmRemanentRynek okno = new FmRemanentRynek(null);
            okno.Show();
            return okno;
        }

        /// <summary>
        /// Clicks the private snapshot handler while the given answers are handed to the dialogs it
        /// opens. The Dialogi scope ends when the click returns.
        /// </summary>
        private static void Migawka(FmRemanentRynek okno, params Action<Form>[] odpowiedzi)
        {
            using (new Dialogi(odpowiedzi))
                Prywatne.Klik(okno, "btSnapshot_Click");
        }

        private static ContainerListView Lista(FmRemanentRynek okno)
        {
            return Prywatne.Pole<ContainerListView>(okno, "tvArtykul");
        }

        [Fact]
        public void MigawkaZFiltremLokalizacjiNazwyPrefiksowIBezWarunku()
        {
            using (FmRemanentRynek okno = Okno())
            {
                // Location R2* selects art_id % 4 = 2, and name FILTR* matches the "Filtr" names,
                // which only multiples of 10 have. FILTR matching Filtr shows that the name match
                // ignores case.
                Migawka(okno, Filtr(f =>
                {
                    Zaznacz(f, "cbLokalizacja"); Dialogi.Kontrolka<TextBox>(f, "edLokalizacja").Text = "R2*";
                    Zaznacz(f, "cbNazwa"); Dialogi.Kontrolka<TextBox>(f, "edNazwa").Text = "FILTR*";
                }));
                // art_id % 4 = 2 and every tenth: 10, 30, ..., 250.
                Assert.Equal(13L, Ile());
                // All 13 rows satisfy art_id % 20 = 10, so nothing outside the filter slipped in.
                Assert.Equal(13L, Ile("art_id % 20 = 10"));

                // AB and CD are articles 1-200. The 10 of them already in the snapshot (10, 30,
                // ..., 190) are not added again, so 13 + 200 - 10 = 203.
                Migawka(okno, Prefiks("AB, CD"));
                Assert.Equal(203L, Ile());
                // Two batches of 100; the rows of the first snapshot stay.
                Assert.Equal(3L, (long)BazaTestowa.Wartosc("select count(distinct mig_id) from remanent_migawka"));
                // The first snapshot's rows keep their single mig_id, so the second run did not
                // rewrite them.
                Assert.Equal(1L, (long)BazaTestowa.Wartosc("select count(distinct mig_id) from remanent_migawka where art_id % 20 = 10"));
                // Article 7 gets location R3-01 and zone S3 from 7 % 4 = 3, and stock 7 % 3 = 1.
                // It has no LZ, since 7 is not a multiple of 5, and reservation 2 comes from the
                // seed. The price is that of the newer PZ in warehouse 1, 12.5 and not 10.
                var w = Wiersz("select strefa_rem, regal_rem, prefiks_indeks_rem, stan_calkowity, stan_wz, stan_rezerwacji, cena_zakupu, " +
                    "uzyt_id, zerowanie, data_wpisu::date = current_date from remanent_migawka where art_id = 7");
                Assert.Equal(new object[] { "R3-01", "S3", "AB007", 1m, 0m, 2m, 12.5m, 1, false, true }, w);
                // Article 5 is a multiple of five, so its LZ of 1 is copied into the snapshot.
                Assert.Equal(1m, BazaTestowa.Wartosc("select stan_wz from remanent_migawka where art_id = 5"));

                // An empty filter makes the window ask question 1968, and Tak accepts it.
                using (var d = new Dialogi(Filtr(f => { }), Tak))
                {
                    Prywatne.Klik(okno, "btSnapshot_Click");
                    Assert.Contains(d.Teksty, t => t.Contains(Tekst(1968)));
                }
                // With no condition, warehouse 1 fills up to all 250 articles, while warehouse 2
                // gets no rows.
                Assert.Equal(250L, Ile("nr_magazynu = 1"));
                Assert.Equal(0L, Ile("nr_magazynu = 2"));
                ContainerListView lista = Lista(okno);
                // The list shows one page of 200 rows, and its subitems 2 and 3 hold prefix and
                // index of AB001.
                Assert.Equal(200, lista.Items.Count);
                Assert.Equal("AB", lista.Items[0].SubItems[2].Text);
                Assert.Equal("001", lista.Items[0].SubItems[3].Text);
                okno.Close();
            }
        }

        [Fact]
        public void ZerowanieZZarezerwowanymArtykulemPokazujeRezerwacjeINicNieRobi()
        {
            using (FmRemanentRynek okno = Okno())
            {
                string[] wiersz = null;
                // With zeroing on, the reserved AB007 stops the snapshot. The second answer reads
                // the first row of the reservation list tvRz (prefix, index, quantity, document)
                // and closes that window.
                Migawka(okno, Prefiks("AB", true), f =>
                {
                    var rz = Dialogi.Kontrolka<ContainerListView>(f, "tvRz");
                    wiersz = Enumerable.Range(0, 4).Select(i => rz.Items[0].SubItems[i].Text).ToArray();
                    f.Close();
                });
                Assert.Equal(new[] { "AB", "007", "2", "ZK/7/2024" }, wiersz);
                // After the reservation window closes, no rows are written, not even for the
                // unreserved AB articles.
                Assert.Equal(0L, Ile());
                okno.Close();
            }
        }

        /// <summary>
        /// Presses Cancel in the progress window once the bar has made its first step (the first batch):
        /// the window's messages pass through this filter in the step's Application.DoEvents.
        /// </summary>
        private sealed class AnulujPoKroku : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                FmProgress postep = Application.OpenForms.OfType<FmProgress>().FirstOrDefault();
                // Value >= 1 waits for the first step. Pressing Cancel at 0 would stop the run
                // before any batch was written.
                if (postep != null && Dialogi.Kontrolka<ProgressBar>(postep, "pbPostep").Value >= 1)
                    Dialogi.Kontrolka<Button>(postep, "btAnuluj").PerformClick();
                // Returning false lets every message go on to its window, so the filter only
                // watches and never swallows input.
                return false;
            }
        }

        [Fact]
        public void AnulujWOkniePostepuZatrzymujeMigawke()
        {
            // The filter is application-wide, so it is removed in finally to keep later tests in
            // the same process from being cancelled.
            var filtr = new AnulujPoKroku();
            Application.AddMessageFilter(filtr);
            try
            {
                using (FmRemanentRynek okno = Okno())
                {
                    Migawka(okno, Filtr(f => { }), Tak);
                    // Of the 250 articles an unconditional snapshot would take, only the first
                    // batch of 100 stays after the cancel.
                    Assert.Equal(100L, Ile());
                    okno.Close();
                }
            }
            finally
            {
                Application.RemoveMessageFilter(filtr);
            }
        }

        [Fact]
        public void DodanieJednegoArtykuluIPozycjaNaLiscie()
        {
            using (FmRemanentRynek okno = Okno())
            {
                Migawka(okno, Prefiks("AB"));
                // Marks article 7 as counted, so the check below can tell its original row from a
                // new one.
                BazaTestowa.Sql("update remanent_migawka set stan_stwierdzony = 1, data_zmiany = now() where art_id = 7");
                long rs7 = Convert.ToInt64(BazaTestowa.Wartosc("select rs_id from remanent_migawka where art_id = 7"));
                // CD105 is outside the AB snapshot, while AB007 is already in it. Each search must
                // produce exactly one message text and select the found article in the list.
                foreach (string szukaj in new[] { "CD105", "AB007" })
                    using (var d = new Dialogi(f => { Dialogi.Kontrolka<TextBox>(f, "edSzukaj").Text = szukaj; ((Button)f.AcceptButton).PerformClick(); }))
                    {
                        Prywatne.Klik(okno, "btArtykuly_Click");
                        Assert.Single(d.Teksty);
                        var art = (FmRemanentRynek.CLArtRem)Lista(okno).SelectedItems[0].Tag;
                        Assert.Equal(szukaj, art.prefiks + art.indeks);
                    }
                // The 100 AB rows plus the added CD105, with AB007 not added a second time.
                Assert.Equal(101L, Ile());
                // The added row takes the price of the newest warehouse-1 delivery, 12.5.
                Assert.Equal(12.5m, BazaTestowa.Wartosc("select cena_zakupu from remanent_migawka where art_id = 105"));
                // An article already in the snapshot keeps its row.
                Assert.Equal(rs7, Convert.ToInt64(BazaTestowa.Wartosc("select rs_id from remanent_migawka where art_id = 7 and stan_stwierdzony = 1")));
                okno.Close();
            }
        }

        [Fact]
        public void UsuniecieMigawkiZDataITylkoNiepoliczonymi()
        {
            using (FmRemanentRynek okno = Okno())
            {
                Migawka(okno, Prefiks("AB, CD"));
                // CD rows are dated yesterday and articles 1-10 are counted, so the date option
                // and the only-uncounted option each spare a different set.
                BazaTestowa.Sql("update remanent_migawka set data_wpisu = now() - interval '1 day' where prefiks_rem = 'CD';" +
                    "update remanent_migawka set stan_stwierdzony = 1, data_zmiany = now() where art_id <= 10");
                // Date set to today with only-uncounted ticked. Tak and OK answer the question and
                // the closing message, texts 909 and 908.
                using (var d = new Dialogi(Filtr(f =>
                {
                    Zaznacz(f, "cbData"); Dialogi.Kontrolka<DateTimePicker>(f, "edData").Value = DateTime.Today;
                    Zaznacz(f, "cbTylkoNiepoliczone");
                }), Tak, OK))
                {
                    Prywatne.Klik(okno, "btUsunSnapshot_Click");
                    Assert.Contains(d.Teksty, t => t.Contains(Tekst(909)));
                    Assert.Contains(d.Teksty, t => t.Contains(Tekst(908)));
                }
                // Only AB 11-100 are deleted, 90 rows, so 200 - 90 = 110: the 10 counted AB rows
                // and all 100 CD rows from yesterday remain.
                Assert.Equal(110L, Ile());
                Assert.Equal(10L, Ile("prefiks_rem = 'AB'"));
                Assert.Equal(110, Lista(okno).Items.Count);
                okno.Close();
            }
        }

        [Fact]
        public void TrybRoznicPokazujeTylkoRozniceNaJednejLiscie()
        {
            using (FmRemanentRynek okno = Okno())
            {
                // Difference mode for CD: Tak answers the window's question and 100 rows are
                // written.
                Migawka(okno, Filtr(f => { Zaznacz(f, "cbRoznice"); Zaznacz(f, "cbPrefiks"); Dialogi.Kontrolka<TextBox>(f, "edPrefiks").Text = "CD"; }), Tak);
                Assert.Equal(100L, Ile());
                // Counted as book stock minus LZ: no difference.
                BazaTestowa.Sql("update remanent_migawka set stan_stwierdzony = stan_calkowity - stan_wz, data_zmiany = now() where art_id = 101");
                // Asking for CD and AB with No as the answer writes nothing: the count stays 100.
                // The list then holds only rows with a difference.
                Migawka(okno, Filtr(f => { Zaznacz(f, "cbRoznice"); Zaznacz(f, "cbPrefiks"); Dialogi.Kontrolka<TextBox>(f, "edPrefiks").Text = "CD, AB"; }),
                    Dialogi.Wynik(DialogResult.No));
                Assert.Equal(100L, Ile());
                ContainerListView lista = Lista(okno);
                // The expected list size comes from the view's roznica column. The bounds only
                // check that the seed gives a sizeable but incomplete set.
                long roznice = (long)BazaTestowa.Wartosc("select count(*) from v_remanent_migawka where roznica <> 0");
                Assert.True(roznice > 50 && roznice < 100);
                Assert.Equal((int)roznice, lista.Items.Count);
                // Article 101 was counted with no difference, so its index 101 must not appear.
                Assert.DoesNotContain(lista.Items.Cast<ContainerListViewItem>(), i => i.SubItems[3].Text == "101");
                // In difference mode all rows sit on one unpaged list, and ftbArtykul is visible.
                Assert.False(lista.Stronicowanie);
                Assert.True(Prywatne.Pole<Control>(okno, "ftbArtykul").Visible);
                okno.Close();
            }
        }

        [Fact]
        public void TylkoNiezeroweWDrugimMagazynieZJegoCenaZakupu()
        {
            // Multiples of 4 get zero stock in warehouse 2, so the only-nonzero option has to drop
            // them.
            BazaTestowa.Sql("update magazyn_artykul set stan_calkowity = 0 where nr_magazynu = 2 and art_id % 4 = 0");
            using (FmRemanentRynek okno = Okno())
            {
                ComboBox magazyny = Prywatne.Pole<ComboBox>(okno, "cbMagazyn");
                // Warehouse 2 is picked by key from the combo's KeyValuePair items.
                magazyny.SelectedItem = magazyny.Items.Cast<KeyValuePair<int, string>>().First(k => k.Key == 2);
                Migawka(okno, Filtr(f => { Zaznacz(f, "cbPrefiks"); Dialogi.Kontrolka<TextBox>(f, "edPrefiks").Text = "EF"; Zaznacz(f, "cbTylkoNiezerowe"); }));
                // The even ones 202-250, less those divisible by 4.
                Assert.Equal(13L, Ile("nr_magazynu = 2 and stan_calkowity = 5 and cena_zakupu = 99 and art_id % 4 = 2"));
                Assert.Equal(13L, Ile());
                Assert.Equal(13, Lista(okno).Items.Count);
                okno.Close();
            }
        }

        [Fact]
        public void BladMigawkiLubSprawdzeniaPokazujeKomunikatINicNieRobi()
        {
            using (FmRemanentRynek okno = Okno())
            {
                // Without the sequence, writing the snapshot fails: text 904 is shown and OK
                // dismisses it.
                BazaTestowa.Sql("drop sequence remanent_migawka_mig_id");
                using (var d = new Dialogi(Prefiks("AB"), OK))
                {
                    Prywatne.Klik(okno, "btSnapshot_Click");
                    Assert.Contains(d.Teksty, t => t.Contains(Tekst(904)));
                }
                // No progress window may stay open after the failure.
                Assert.Empty(Application.OpenForms.OfType<FmProgress>());
                // Dropping the reservations table leads to text 702 instead.
                BazaTestowa.Sql("drop table rezerwacje");
                using (var d = new Dialogi(Prefiks("AB"), OK))
                {
                    Prywatne.Klik(okno, "btSnapshot_Click");
                    Assert.Contains(d.Teksty, t => t.Contains(Tekst(702)));
                }
                // Neither failure leaves any snapshot row behind.
                Assert.Equal(0L, Ile());
                okno.Close();
            }
        }
    }
}
