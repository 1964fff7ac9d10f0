/*
 * UI tests for counting stock against a snapshot in FmRemanentRynek: editing a counted quantity,
 * its change history, row locks, barcode scanning and label printing. Each test starts from a
 * reset database with a snapshot of warehouse 1 holding three articles, plus a second user, jan.
 * Tests open the window, act through private fields and handlers with Prywatne and answer dialogs
 * with Dialogi in the order they appear. They then read counts, locks, scans and history back from
 * the database and the grid. Several tests check that the lock on a snapshot row is held while its
 * edit form is open and gone once it closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne;
using SelroTro.RemanentRynek;
using SelroTro.Zwrotnica;
using Xunit;

namespace RemanentRynek.Tests
{
    public class LiczenieTests
    {
        public LiczenieTests()
        {
            BazaTestowa.Resetuj();
            // Snapshot of warehouse 1: AB100 (stock 10, LZ 2, RZ 3), AB200 (5, with an EAN code), CD300 (stock -1).
            BazaTestowa.Sql("insert into artykuly (prefiks, indeks, nazwa, cena_detaliczna) values ('AB', '100', 'Filtr', 12.5), ('AB', '200', 'Pompa', 99), ('CD', '300', 'Pasek', 5)");
            BazaTestowa.Sql("insert into magazyn_artykul (art_id, nr_magazynu, stan_calkowity, stan_wz, stan_rezerwacji) values (1, 1, 10, 2, 3), (2, 1, 5, 0, 0), (3, 1, -1, 0, 0)");
            // The snapshot copies each article's stock, WZ and RZ from magazyn_artykul, giving one
            // row per article under mig_id 1 with no count yet.
            BazaTestowa.Sql("insert into remanent_migawka (mig_id, nr_magazynu, art_id, prefiks_rem, indeks_rem, prefiks_indeks_rem, nazwa_rem, stan_calkowity, stan_wz, stan_rezerwacji) " +
                "select 1, 1, a.art_id, a.prefiks, a.indeks, a.prefiks || a.indeks, a.nazwa, m.stan_calkowity, m.stan_wz, m.stan_rezerwacji from artykuly a join magazyn_artykul m using (art_id)");
            // Gives AB200 a barcode that the scanning tests use.
            BazaTestowa.Sql("insert into kody_kreskowe values ('5901234123457', 2)");
            // jan becomes the second user, and tests that lock rows with blokada_uzyt_id 2 expect
            // his name in the messages.
            BazaTestowa.Sql("insert into uzytkownicy (login, nazwisko_imie) values ('jan', 'Jan Nowak')");
            Assert.True(Program.Start());
        }

        private static ContainerListView Lista(FmRemanentRynek okno)
        {
            return Prywatne.Pole<ContainerListView>(okno, "tvArtykul");
        }

        /// <summary>
        /// Selects one grid row by index; the tests rely on the rows being AB100, AB200 and CD300
        /// in that order.
        /// </summary>
        private static void Zaznacz(FmRemanentRynek okno, int wiersz)
        {
            Lista(okno).SetItemSelected(Lista(okno).Items[wiersz], true, true, true);
        }

        /// <summary>
        /// Reads an article's counted quantity from the snapshot.
        /// </summary>
        private static decimal Stan(int art_id)
        {
            return (decimal)BazaTestowa.Wartosc("select stan_stwierdzony from remanent_migawka where art_id = @p0", art_id);
        }

        /// <summary>
        /// Types a code and a quantity into the scan fields and confirms them.
        /// </summary>
        private static void Skanuj(FmRemanentRynek okno, string kod, int ilosc)
        {
            Prywatne.Pole<TextBox>(okno, "edKod").Text = kod;
            Prywatne.Pole<NumericUpDown>(okno, "edIloscSkan").Value = ilosc;
            Prywatne.Klik(okno, "btZatwierdzSkan_Click");
        }

        /// <summary>
        /// Returns a dialog handler that searches for an article by text and confirms with the
        /// form's accept button.
        /// </summary>
        private static Action<Form> Wybierz(string szukaj)
        {
            return f => { Dialogi.Kontrolka<TextBox>(f, "edSzukaj").Text = szukaj; ((Button)f.AcceptButton).PerformClick(); };
        }

        [Fact]
        public void EdycjaZapisujeStanIZwalniaBlokade()
        {
            using (var okno = new FmRemanentRynek(null))
            {
                okno.Show();
                Form edycja = null;
                decimal roznica = 0;
                using (var d = new Dialogi(
                    f =>
                    {
                        edycja = f;
                        // While the edit form is open, the row is locked by user 1.
                        Assert.Equal("1", BazaTestowa.Wartosc("select blokada_uzyt_id from remanent_migawka where art_id = 1").ToString());
                        Dialogi.Kontrolka<NumericUpDown>(f, "edIlosc").Value = 2;
                        // Leaving the quantity field recomputes the difference: stock 10 minus WZ
                        // 2 gives 8, and counted 2 gives 2 - 8 = -6.
                        Prywatne.Wywolaj(f, "edIlosc_Leave", null, EventArgs.Empty);
                        roznica = Dialogi.Kontrolka<NumericUpDown>(f, "edRoznica").Value;
                        // Save is queued with BeginInvoke so that it runs once the form's message
                        // loop is processing.
                        f.BeginInvoke((Action)(() => Dialogi.Kontrolka<Button>(f, "btZapisz").PerformClick()));
                    },
                    f =>
                    {
                        // Saving 2 brings up a warning because 2 is below RZ 3. After it is
                        // dismissed the form stays open, and 7 is then saved with a note.
                        f.DialogResult = DialogResult.OK;
                        edycja.BeginInvoke((Action)(() =>
                        {
                            Dialogi.Kontrolka<NumericUpDown>(edycja, "edIlosc").Value = 7;
                            Dialogi.Kontrolka<TextBox>(edycja, "edUwagi").Text = "półka 2";
                            Dialogi.Kontrolka<Button>(edycja, "btZapisz").PerformClick();
                        }));
                    }))
                {
                    Prywatne.Klik(okno, "btEdytuj_Click");
                    Assert.Contains(d.Teksty, t => t.Contains("mniejszy niż stan RZ"));
                }
                Assert.Equal(-6, roznica);
                Assert.Equal(7, Stan(1));
                ContainerListViewItem w = Lista(okno).Items[0];
                // 7 - 8 = -1, shown in red. Column 8 holds RZ 3, and the saving user and a change
                // date are filled in.
                Assert.Equal("7", w.SubItems[10].Text);
                Assert.Equal("-1", w.SubItems[11].Text);
                Assert.Equal("3", w.SubItems[8].Text);
                Assert.Equal(System.Drawing.Color.Red, w.SubItems[11].ForeColor);
                Assert.Equal("admin", w.SubItems[13].Text);
                Assert.NotEqual("", w.SubItems[12].Text);
                // After saving, the selection moves to the next row and no row is left locked.
                Assert.Same(Lista(okno).Items[1], Lista(okno).SelectedItems[0]);
                Assert.Equal(0L, BazaTestowa.Wartosc("select count(*) from remanent_migawka where blokada_uzyt_id is not null"));
                okno.Close();
            }
        }

        [Fact]
        public void HistoriaPokazujeKazdaZmianeZKimIKiedy()
        {
            // Two changes of AB100: first by jan from 0 to 5, then by admin to 8 with the note
            // 'ok'.
            new ZWRemanent().AktualizujArtykulRemanent(1, 1, 5, "", 2, false);
            new ZWRemanent().AktualizujArtykulRemanent(1, 1, 8, "ok", 1, false);
            using (var okno = new FmRemanentRynek(null))
            {
                okno.Show();
                Form edycja = null;
                string[][] wiersze = null;
                using (new Dialogi(
                    f => { edycja = f; f.BeginInvoke((Action)(() => Dialogi.Kontrolka<Button>(f, "btHistoria").PerformClick())); },
                    f =>
                    {
                        wiersze = Dialogi.Kontrolka<ContainerListView>(f, "tvHistoria").Items.Cast<ContainerListViewItem>()
                            .Select(i => Enumerable.Range(1, 4).Select(k => i.SubItems[k].Text).ToArray()).ToArray();
                        f.DialogResult = DialogResult.Cancel;
                        edycja.BeginInvoke((Action)(() => edycja.DialogResult = DialogResult.Cancel));
                    }))
                    Prywatne.Wywolaj(okno, "tvArtykul_KeyDown", null, new KeyEventArgs(Keys.Return));
                // The newest change comes first, with one row per changed field, so admin's change
                // gives two rows.
                Assert.Equal(new[] { "admin|uwagi||ok", "admin|stan_stwierdzony|5|8", "jan|stan_stwierdzony|0|5" }, wiersze.Select(w => string.Join("|", w)));
                okno.Close();
            }
        }

        [Fact]
        public void OdblokowanieUdostepniaWierszZablokowanyPrzezInnego()
        {
            // Locks AB100 for jan before the window opens.
            BazaTestowa.Sql("update remanent_migawka set blokada_uzyt_id = 2 where art_id = 1");
            using (var okno = new FmRemanentRynek(null))
            {
                okno.Show();
                using (var d = new Dialogi(Dialogi.Wynik(DialogResult.OK)))
                {
                    // Editing a row locked by another user only shows who holds the lock.
                    Prywatne.Klik(okno, "btEdytuj_Click");
                    Assert.Contains(d.Teksty, t => t.Contains("zablokowany przez użytkownika: jan"));
                }
                // After confirming, the lock is cleared, and a double click then opens the edit
                // form.
                using (new Dialogi(Dialogi.Wynik(DialogResult.Yes)))
                    Prywatne.Klik(okno, "cmiOdblokuj_Click");
                Assert.Null(BazaTestowa.Wartosc("select blokada_uzyt_id from remanent_migawka where art_id = 1"));
                Form edycja = null;
                using (new Dialogi(f => { edycja = f; f.DialogResult = DialogResult.Cancel; }))
                    Prywatne.Klik(okno, "tvArtykul_DoubleClick");
                Assert.IsType<FmEdycjaArtRem>(edycja);
                okno.Close();
            }
        }

        [Fact]
        public void SkanowanieDodajeDoStanuPrzypisujeKodIDrukujeEtykiete()
        {
            // Points the Zebra printer at a new unique path, which is later read as a directory
            // holding exactly one label file.
            CLOgolne.Drukarka_Zebra = Path.Combine(Path.GetTempPath(), "zebra" + Guid.NewGuid().ToString("N"));
            using (var okno = new FmRemanentRynek(null))
            {
                okno.Show();
                Prywatne.Klik(okno, "btSkanowanie_Click");
                // A known code adds its quantity to the count, so AB200 goes from 0 to 3.
                Skanuj(okno, "5901234123457", 3);
                Assert.Equal(3, Stan(2));
                Assert.Equal("3", Lista(okno).Items[1].SubItems[10].Text);

                // An unknown code asks whether to assign it. The article is found by searching
                // AB100, and the code is stored for it with its quantity 2 counted.
                using (var d = new Dialogi(Dialogi.Wynik(DialogResult.Yes), Wybierz("AB100"), Dialogi.Wynik(DialogResult.OK)))
                {
                    Skanuj(okno, "4006381333931", 2);
                    Assert.Contains(d.Teksty, t => t.Contains("przypisano do artykułu: AB100"));
                }
                Assert.Equal(1, BazaTestowa.Wartosc("select art_id from kody_kreskowe where kod = '4006381333931'"));
                Assert.Equal(2, Stan(1));

                // Scanning by article: AB200 is chosen, and after the Yes and the last dialog's
                // accept button its count rises by 1 to 4. The label holds the article and its
                // barcode.
                using (new Dialogi(Wybierz("AB200"), Dialogi.Wynik(DialogResult.Yes), f => ((Button)f.AcceptButton).PerformClick()))
                    Prywatne.Klik(okno, "btSkanArtykul_Click");
                Assert.Equal(4, Stan(2));
                string zpl = File.ReadAllText(Directory.GetFiles(CLOgolne.Drukarka_Zebra).Single());
                Assert.Contains("^FDAB200^FS", zpl);
                Assert.Contains("5901234123457", zpl);
                // Both scans of AB200, 3 and 1, are recorded in remanent_skany.
                Assert.Equal(2L, BazaTestowa.Wartosc("select count(*) from remanent_skany s join remanent_migawka r using (rs_id) where r.art_id = 2"));
                okno.Close();
            }
        }

        [Fact]
        public void SzczegolySkanowUsuwajaSkanIObnizajaStan()
        {
            // Two scans of AB200, 3 and 2, giving a count of 5.
            new ZWRemanent().ZeskanujArtykulRemanent(2, 1, "", 3, 1);
            new ZWRemanent().ZeskanujArtykulRemanent(2, 1, "", 2, 2);
            using (var okno = new FmRemanentRynek(null))
            {
                okno.Show();
                Zaznacz(okno, 1);
                string suma = null;
                using (new Dialogi(f =>
                {
                    suma = Dialogi.Kontrolka<Label>(f, "lbIlosc").Text;
                    var skany = Dialogi.Kontrolka<ContainerListView>(f, "tvSkan");
                    // Deleting the scan of 3 leaves one scan in the list.
                    skany.SetItemSelected(skany.Items.Cast<ContainerListViewItem>().First(i => i.SubItems[1].Text == "3"), true, true, true);
                    Dialogi.Kontrolka<Button>(f, "btUsun").PerformClick();
                    Assert.Equal(1, skany.Items.Count);
                    f.Close();
                }))
                    Prywatne.Klik(okno, "cmiSkany_Click");
                Assert.Equal("Ilość zeskanowana: 5", suma);
                // The count drops from 5 to 2, and the row's lock is gone once the dialog closes.
                Assert.Equal(2, Stan(2));
                Assert.Equal("2", Lista(okno).Items[1].SubItems[10].Text);
                Assert.Null(BazaTestowa.Wartosc("select blokada_uzyt_id from remanent_migawka where art_id = 2"));
                okno.Close();
            }
        }

        [Fact]
        public void EdycjaUjemnegoStanuIAnulowanieNiczegoNieZmieniajaIZwalniajaBlokade()
        {
            using (var okno = new FmRemanentRynek(null))
            {
                okno.Show();
                Zaznacz(okno, 2);
                // CD300 has stock -1, so editing it is refused with a single message.
                using (var d = new Dialogi(Dialogi.Wynik(DialogResult.OK)))
                {
                    Prywatne.Klik(okno, "btEdytuj_Click");
                    Assert.Equal(1, d.Teksty.Count);
                    Assert.Contains("Nie można wyedytować ujemnego stanu.", d.Teksty[0]);
                }
                Zaznacz(okno, 0);
                // Cancelling after changing the quantity to 4 saves nothing.
                using (new Dialogi(f => { Dialogi.Kontrolka<NumericUpDown>(f, "edIlosc").Value = 4; f.DialogResult = DialogResult.Cancel; }))
                    Prywatne.Klik(okno, "btEdytuj_Click");
                // A difference that makes the count negative, confirmed with Enter: a warning, and the window stays open.
                Zaznacz(okno, 1);
                DialogResult poEnter = DialogResult.None;
                using (var d = new Dialogi(f => f.BeginInvoke((Action)(() =>
                {
                    // Focus goes to the difference field so that Enter is handled there. Here -6
                    // on AB200's stock 5 would give a count of -1.
                    f.ActiveControl = Dialogi.Kontrolka<NumericUpDown>(f, "edRoznica");
                    Dialogi.Kontrolka<NumericUpDown>(f, "edRoznica").Value = -6;
                    Prywatne.Wywolaj(f, "edRoznica_KeyDown", null, new KeyEventArgs(Keys.Return));
                    poEnter = f.DialogResult;
                    f.DialogResult = DialogResult.Cancel;
                })), Dialogi.Wynik(DialogResult.OK)))
                {
                    Prywatne.Klik(okno, "btEdytuj_Click");
                    // The second recorded text is message 553, and no further dialog appears.
                    Assert.Contains(new CLKomunikaty().ZwrocTekst(553), d.Teksty[1]);
                    Assert.Equal(2, d.Teksty.Count);
                }
                // Enter did not close the form. After all three attempts AB100's count is still 0,
                // there is no history, and no row keeps a lock or a change date.
                Assert.Equal(DialogResult.None, poEnter);
                Assert.Equal(0, Stan(1));
                Assert.Equal(0L, BazaTestowa.Wartosc("select count(*) from historia_zmian"));
                Assert.Equal(0L, BazaTestowa.Wartosc("select count(*) from remanent_migawka where blokada_uzyt_id is not null or data_zmiany is not null"));
                okno.Close();
            }
        }

        [Fact]
        public void SkanOdrzucaZlaCyfreKontrolnaBlokadeObcyArtykulIZaakceptowanyStan()
        {
            // EF400 gets a barcode but no snapshot row.
            BazaTestowa.Sql("insert into artykuly (prefiks, indeks) values ('EF', '400')");
            BazaTestowa.Sql("insert into kody_kreskowe values ('96385074', 4)");
            BazaTestowa.Sql("update remanent_migawka set blokada_uzyt_id = 2 where art_id = 2");
            using (var okno = new FmRemanentRynek(null))
            {
                okno.Show();
                using (var d = new Dialogi(Dialogi.Wynik(DialogResult.OK), Dialogi.Wynik(DialogResult.OK), Dialogi.Wynik(DialogResult.OK)))
                {
                    // In turn: the AB200 code with a different last digit, the AB200 code while
                    // jan holds the lock, and EF400's code; each one is rejected with its own
                    // message.
                    Skanuj(okno, "5901234123458", 1);
                    Skanuj(okno, "5901234123457", 1);
                    Skanuj(okno, "96385074", 1);
                    Assert.Contains("Nieprawidłowy kod kreskowy.", d.Teksty[0]);
                    Assert.Contains("zablokowany przez użytkownika: jan", d.Teksty[1]);
                    Assert.Contains("Artykuł dodany do innej sesji.", d.Teksty[2]);
                }
                BazaTestowa.Sql("update remanent_migawka set blokada_uzyt_id = null");
                // Sets AB200's count to 5, the same as its stock.
                Assert.True(new ZWRemanent().AktualizujArtykulRemanent(2, 1, 5, "", 1, false));
                using (var d = new Dialogi(Dialogi.Wynik(DialogResult.OK)))
                {
                    // A scan is then refused because the count already equals the stock, so the
                    // count stays 5 and no scan is stored.
                    Skanuj(okno, "5901234123457", 1);
                    Assert.Contains("ten sam stan co w komputerze", d.Teksty.Single());
                }
                Assert.Equal(5, Stan(2));
                Assert.Equal(0L, BazaTestowa.Wartosc("select count(*) from remanent_skany"));
                okno.Close();
            }
        }

        /// <summary>
        /// Asking for a label with no Zebra printer set ends with a warning as the last dialog.
        /// </summary>
        [Fact]
        public void EtykietaBezDrukarkiOstrzega()
        {
            using (var okno = new FmRemanentRynek(null))
            {
                okno.Show();
                using (var d = new Dialogi(Wybierz("AB100"), Dialogi.Wynik(DialogResult.Yes), Dialogi.Wynik(DialogResult.OK)))
                {
                    Prywatne.Klik(okno, "btSkanArtykul_Click");
                    Assert.Contains("Nie ustawiono drukarki etykiet Zebra.", d.Teksty.Last());
                }
                okno.Close();
            }
        }
    }
}
