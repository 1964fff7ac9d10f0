/*
 * Drives three helper windows of the stocktake module through their controls and checks what each
 * returns: the article filter, the export column chooser and the reservation list. The windows
 * that open inside a Dialogi scope are answered by its handlers in order. Teksty collects the
 * windows' texts in the same order, so index 0 is the tested window and later indexes are its
 * messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne;
using SelroTro.RemanentRynek;
using Xunit;

namespace RemanentRynek.Tests
{
    /// <summary>
    /// Helper dialogs, opened as the stocktake window opens them.
    /// </summary>
    public class DialogiTests
    {
        /// <summary>
        /// Looks up message texts by number, so the assertions follow the wording of messages 901
        /// and 902 rather than fixed strings.
        /// </summary>
        private readonly CLKomunikaty teksty = new CLKomunikaty();

        [Fact]
        public void FiltrArtykulowSkladaWarunekIOdrzucaKrotkiPrefiksINazwe()
        {
            FmFiltrArt okno = new FmFiltrArt(false);
            // Fills the filter window itself, not the handler's form, and presses Save. A null
            // name leaves the name box unchecked and empty.
            Action<string, string> wpisz = (prefiks, nazwa) =>
            {
                Dialogi.Kontrolka<CheckBox>(okno, "cbPrefiks").Checked = true;
                Dialogi.Kontrolka<TextBox>(okno, "edPrefiks").Text = prefiks;
                Dialogi.Kontrolka<CheckBox>(okno, "cbNazwa").Checked = nazwa != null;
                Dialogi.Kontrolka<TextBox>(okno, "edNazwa").Text = nazwa ?? "";
                Dialogi.Kliknij(okno, Dialogi.Kontrolka<Button>(okno, "btZapisz"));
            };
            // The first handler answers the filter window, where prefix "A" draws message 901. The
            // second closes that message with OK and retries with a prefix list and name "AB",
            // which draws 902. The third closes 902 and enters "ABC*", which is accepted and
            // closes the window with OK.
            using (Dialogi d = new Dialogi(
                f => wpisz("A", null),
                f => { f.DialogResult = DialogResult.OK; wpisz("AB, CD", "AB"); },
                f => { f.DialogResult = DialogResult.OK; wpisz("AB, CD", "ABC*"); }))
            {
                Assert.Equal(DialogResult.OK, okno.ShowDialog());
                Assert.Contains(teksty.ZwrocTekst(901), d.Teksty[1]);
                Assert.Contains(teksty.ZwrocTekst(902), d.Teksty[2]);
            }
            // The comma list becomes an IN list of quoted prefixes, and the trailing * becomes the
            // SQL % wildcard; each condition is joined to 1=1.
            Assert.Equal(" (1=1  and a.prefiks in ('AB','CD')  and a.nazwa like 'ABC%')", okno.ZwrocFiltr());
        }

        [Fact]
        public void WyborKolumnZwracaZaznaczoneIZaznaczaJePonownie()
        {
            // The second window below shows the first window's choice pre-checked, so remkol.dat
            // is removed first to keep an earlier run from pre-checking items.
            File.Delete("remkol.dat");
            List<string> kolumny = new List<string> { "PREFIKS", "INDEKS", "NAZWA", "UWAGI" };
            FmWyborKolumnEksport okno = new FmWyborKolumnEksport(kolumny);
            using (new Dialogi(f =>
            {
                CheckedListBox lista = Dialogi.Kontrolka<CheckedListBox>(f, "clbKolumny");
                // Indexes 1 and 3 are INDEKS and UWAGI, in the order of the list passed in.
                lista.SetItemChecked(1, true);
                lista.SetItemChecked(3, true);
                Dialogi.Kliknij(f, Dialogi.Kontrolka<Button>(f, "btZapisz"));
            }))
                Assert.Equal(DialogResult.OK, okno.ShowDialog());
            Assert.Equal(new[] { "INDEKS", "UWAGI" }, okno.LKolumnChecked);

            List<string> zaznaczone = null;
            // A fresh window is only inspected and cancelled; its checked items show that the
            // earlier choice carried over.
            using (new Dialogi(f =>
            {
                zaznaczone = Dialogi.Kontrolka<CheckedListBox>(f, "clbKolumny").CheckedItems.Cast<string>().ToList();
                f.DialogResult = DialogResult.Cancel;
            }))
                new FmWyborKolumnEksport(kolumny).ShowDialog();
            Assert.Equal(new[] { "INDEKS", "UWAGI" }, zaznaczone);
        }

        [Fact]
        public void RezerwacjeSaNaLiscieIWPlikuCsv()
        {
            string plik = Path.Combine(Path.GetTempPath(), "rezerwacje_test.csv");
            File.Delete(plik);
            // Each entry is prefix|index|quantity|number, and the quantity text 1,5 reaches both
            // the list and the file unchanged.
            FmRzMig okno = new FmRzMig(new[] { "AB|00003|2|ZK/1/2026", "CD|00007|1,5|ZK/2/2026" });
            ContainerListView lista = Prywatne.Pole<ContainerListView>(okno, "tvRz");
            Assert.Equal(2, lista.Items.Count);
            Assert.Equal("ZK/2/2026", lista.Items[1].SubItems[3].Text);

            // The window is shown before exporting. The save dialog is answered with the temp
            // path, and the message after it with OK.
            okno.Show();
            using (new Dialogi(Dialogi.Plik(plik), Dialogi.Wynik(DialogResult.OK)))
                Prywatne.Klik(okno, "btEksport_Click");
            okno.Close();
            // The file has a header row and one semicolon row per reservation. It is read back in
            // the default encoding because of the Polish header.
            Assert.Equal(new[] { "Prefiks;Indeks;Ilość;Numer", "AB;00003;2;ZK/1/2026", "CD;00007;1,5;ZK/2/2026" },
                File.ReadAllLines(plik, System.Text.Encoding.Default));
        }
    }
}
