/*
 * Handles the inventory form's events for the full, partial and commission inventory tabs. It
 * sorts the article lists and filters them as the user types, scans barcodes or picked articles
 * into the snapshot, shows and unlocks per-article scans, imports plus/minus difference files and
 * closes the inventory. Most actions create a new ZWRemanent and check its string or integer reply
 * for special values or prefixes before the list is updated. Fields such as kod_kreskowy,
 * nr_magazynu, odswiezaj and lista_aktywna hold state between handlers. Typed keys go into
 * edFiltr, each change restarts timKlawisz, and its tick either finds the text in the sorted list
 * or loads a matching page; the partial tab rebuilds a PartialInventoryPage from the current
 * controls on every refresh.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Linq;

using SelroTro.Ogolne;
using SelroTro.ModulBazowy;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.Zwrotnica;
using SelroTro.Artykuly;
using SelroTro.RemanentRynek.PartialInventory;
using SelroTro.RemanentRynek.PartialInventory.Model;
using SelroTro.RemanentRynek.Services;
using SelroTro.Ogolne.Models.Inventory;

namespace SelroTro.RemanentRynek
{
    #region FmRemanentRynek
    public partial class FmRemanentRynek : FmModulBazowy
    {
        #region zarządzanie oknem, kontrolkami, zmiana TAB, pobieranie listy ...



        /// <summary>
        /// Sorts the article list by the clicked column and enables the type-ahead filter only for
        /// text columns. It then asks for the first page, so the paged list follows the new order.
        /// </summary>
        private void tvArtykul_ColumnClick(object sender, ContainerListViewEventArgs e)
        {
            int kol = e.ColumnHeader.Index;
            // Columns 8, 16 and 17 have no sort key of their own and are sorted the same way as
            // column 2, so these headers give the full-index order.
            if (kol == (int)ArtykColumnOrder.STAN_REZ || kol == (int)ArtykColumnOrder.NR_MIGAWKI || kol == (int)ArtykColumnOrder.ZEROWANIE) kol = (int)ArtykColumnOrder.PREFIKS;
            // Full-index order uses two keys. The first call sorts by prefix and the second passes
            // false, so the index is added after the prefix instead of replacing it;
            // tvArtykulCz_SelectedItemsChanged likewise treats more than one sort column as the
            // index sort.
            if (kol == (int)ArtykColumnOrder.PREFIKS) // przypadek szczególny sortowania po pełnym indeksie
            {
                tvArtykul.Sort((int)ArtykColumnOrder.PREFIKS, SortOrder.Ascending, true);//sortuje po pełnym indeksie
                tvArtykul.Sort((int)ArtykColumnOrder.INDEKS, SortOrder.Ascending, false);//sortuje po indeksie
            }
            else
                tvArtykul.Sort(kol, SortOrder.Ascending, true);

            // Only the prefix, index, name, location, remarks and user columns accept typed filter
            // text. For the other columns edFiltr is disabled, which also makes tvArtykul_KeyPress
            // ignore keystrokes.
            if (kol == (int)ArtykColumnOrder.PREFIKS || kol == (int)ArtykColumnOrder.INDEKS || kol == (int)ArtykColumnOrder.NAZWA || kol == (int)ArtykColumnOrder.LOKALIZACJA || kol == (int)ArtykColumnOrder.UWAGI || kol == (int)ArtykColumnOrder.UZYTKOWNIK) edFiltr.Enabled = true;
            else edFiltr.Enabled = false;

            ZmianaStrony(ZapytanieStrona.STRONA_FIRST);

            // When the list is not active, focus goes back to the barcode box so a scanner can
            // keep typing into it.
            if (!lista_aktywna) edKod.Focus();
        }

        private void tvArtykul_KeyPress(object sender, KeyPressEventArgs e)
        {
            // In scanning mode, keys typed while the list has focus are sent to edKod and the
            // caret is moved to the end, so a scanner still builds the code there.
            if (!lista_aktywna)
            {
                edKod.Text = edKod.Text + e.KeyChar.ToString();
                edKod.Focus();
                edKod.Select(edKod.Text.Length, 0);
                return;
            }
            // Type-ahead works only on a paged list with an enabled filter. Characters from code
            // 32 up are added in upper case and Backspace removes the last one; for example a, b,
            // Backspace leaves "A".
            if (!tvArtykul.Stronicowanie)
                return;
            if (!edFiltr.Enabled)
                return;
            if (e.KeyChar >= 32)
                edFiltr.Text += e.KeyChar.ToString().ToUpper();
            if (e.KeyChar == (char)Keys.Back)
                if (edFiltr.Text != "")
                    edFiltr.Text = edFiltr.Text.Substring(0, edFiltr.Text.Length - 1);
        }

        private void edFiltr_TextChanged(object sender, EventArgs e)
        {
            if (!tvArtykul.Stronicowanie)
                return;
            // Restarting the timer debounces typing: timKlawisz_Tick runs the lookup only once
            // keys stop arriving for one interval.
            timKlawisz.Stop();
            timKlawisz.Start();
        }

        /// <summary>
        /// Returns 1 when the filter text is found among the sorted rows already loaded, and then a
        /// row is selected; ZeskanujPozycje relies on this before it reads SelectedItems[0].
        /// </summary>
        private int ZaladujListeKlawisz(string filtr)
        {
            if (!tvArtykul.Stronicowanie)
                return 0;
            if(tvArtykul.LocateSorted(filtr, true, true))
            {
                edFiltr.ForeColor = SystemColors.WindowText;
                tvDokumenty.MoveSelectionTop();
                return 1;
            }
            else
            {
                // When the text is not found locally, a page starting at the filter key is loaded
                // from the snapshot. The 0 tells the caller that no row was selected here.
                ZaladujStroneZMigawki(ZapytanieStrona.KLAWISZ, filtr);
                return 0;
            }
        }

        /// <summary>
        /// Does the same as ZaladujListeKlawisz for tvArtykulCz. A hit puts edFiltrCz back to the
        /// normal colour and returns 1; a miss turns the text red, rebuilds the page through
        /// SetPage and returns 0.
        /// </summary>
        private int UpLoadListForFilter(string filtr)
        {
            if(!tvArtykulCz.Stronicowanie)
            {
                return 0;
            }
            if (tvArtykulCz.LocateSorted(filtr, true, true))
            {
                edFiltrCz.ForeColor = SystemColors.WindowText;
                tvDokumenty.MoveSelectionTop();
                return 1;
            }
            else
            {
                edFiltrCz.ForeColor = System.Drawing.Color.Red;
                SetPage();
                return 0;
            }

        }


        #endregion


        /// <summary>
        /// Odswieżanie ComboBox z magazynami
        /// </summary>
        public void OdswiezMagazyny()
        {
            ComboBox cbMag = new ComboBox();

            // Picks the warehouse combo of the current tab; on any other tab all combos stay
            // unchanged.
            if (tabControl1.SelectedTab == pageRem)
                cbMag = cbMagazyn;
            else if (tabControl1.SelectedTab == pageRemCz)
                cbMag = cbMagazynCz;
            else if (tabControl1.SelectedTab == pageRemKom)
                cbMag = cbMagazynKomis;
            else
                return;

            // Non-admin users with the PMG right see only the currently selected branch's
            // warehouses; everyone else sees the full list. Both bind key/value pairs that show
            // Value and store Key, which is what cbMagazynCz_SelectedIndexChanged and
            // btPrzeniesRZ_Click read back as the warehouse number.
            if (CLAkcja.SprawdzPrawo("PMG") && !CLUzytkownik.Uzytkownik.Admin)
            {
                cbMag.DataSource = new System.Windows.Forms.BindingSource(MagazynyDostepne.ZwrocMagazynyNazwaGlowny(true, CLOgolne.AktualnieWybranaFilia, MagazynyDostepne.UprawnienieMagazyn.TylkoMagazynyNiePGWD), null);
                cbMag.DisplayMember = "Value";
                cbMag.ValueMember = "Key";
            }
            else
            {
                cbMag.DataSource = new System.Windows.Forms.BindingSource(MagazynyDostepne.ZwrocMagazynyNazwa(true, MagazynyDostepne.UprawnienieMagazyn.TylkoMagazynyNiePGWD), null);
                cbMag.DisplayMember = "Value";
                cbMag.ValueMember = "Key";
            }

            // Starts with the first warehouse in the list selected.
            cbMag.SelectedIndex = 0;
        }

        private void FmRemanent_Shown(object sender, EventArgs e)
        {
            tvArtykul.Focus();
        }

        private void cmiKopiujIndeks_Click(object sender, EventArgs e)
        {
            // Copies the index column of the first selected article row to the clipboard.
            Clipboard.SetText(tvArtykul.SelectedItems[0].SubItems[(int)ArtykColumnOrder.INDEKS].Text);
        }


        #region skanowanie artykułów

        /// <summary>
        /// Lets the user pick an article in the article dialog and scans it by id, without using a
        /// barcode.
        /// </summary>
        private void btSkanArtykul_Click(object sender, EventArgs e)
        {
            if (fmArtykuly.ShowDialog() != DialogResult.OK)
                return;
            CLArtykul artykul = fmArtykuly.ZwrocWybranyArtykul();
            ZeskanujPozycje(artykul.Art_id);
        }

        /// <summary>
        /// Sends one scan to the server, either by article id (when art_id is not zero, the barcode
        /// is cleared) or by the barcode in edKod (when art_id is 0). It then handles the string
        /// reply. The finally block clears the barcode, sets the quantity back to 1 and returns
        /// focus to edKod for the next scan.
        /// </summary>
        private void ZeskanujPozycje(int art_id)
        {
            kod_kreskowy = edKod.Text;

            if (art_id == 0)
            {
                // A barcode must pass the checksum test. A prefix of MP (checked
                // case-insensitively) or PBR (checked in upper case only) is removed before
                // sending; for example "MP12345" is sent as "12345".
                if (CLOgolne.PrzeliczSumeKontrolna(kod_kreskowy.ToUpper()))
                {
                    if (kod_kreskowy.ToUpper().Substring(0, 2) == "MP")
                        kod_kreskowy = kod_kreskowy.Substring(2);
                    else if (kod_kreskowy.StartsWith("PBR"))
                        kod_kreskowy = kod_kreskowy.Substring(3);
                }
                else
                {
                    // On a checksum failure the method warns and returns before the try block, so
                    // the finally reset does not run and edKod keeps the rejected code.
                    Teksty.Uwaga(1456);
                    return;
                }
            }
            else
            {
                kod_kreskowy = "";
                edKod.Clear();
            }

            try
            {
                // The scan quantity is edIloscSkan's value cut to an int, and the scan is recorded
                // under the current user id.
                string wynik = new ZWRemanent().ZeskanujArtykulRemanent(art_id, nr_magazynu, kod_kreskowy, (int)edIloscSkan.Value, CLUzytkownik.Uzytkownik.Uzyt_id);

                // Reply protocol: "-1" is an error, "B|" is followed by text shown after message
                // 1894 (the message cmiSkany_Click uses when locking fails), "R|" and "Z|" are
                // warnings, and "0" means the barcode is unknown. Any other reply is a snapshot
                // row.
                if (wynik == "-1")
                {
                    Teksty.Blad(699);
                    return;
                }

                if (wynik.IndexOf("B|") == 0)
                {
                    // Substring(2) drops the two-character prefix; for example "B|ABC" shows
                    // "ABC".
                    Teksty.Uwaga(Teksty.ZwrocTekst(1894) + wynik.Substring(2, wynik.Length - 2));
                    return;
                }

                if (wynik.IndexOf("R|") == 0)
                {
                    Teksty.Uwaga(2079); // Artykuł ma ten sam stan co w komputerze
                    return;
                }

                if (wynik.IndexOf("Z|") == 0)
                {
                    Teksty.Uwaga(2153); // Artykuł dodany do innej sesji
                    return;
                }

                bool poleArt = false;

                // An unknown barcode can be attached to an article. After confirmation the user
                // picks the article and the code is added to it, then the scan is repeated with
                // art_id 0. edKod still holds the code because the outer finally runs only after
                // that repeated call returns.
                if (wynik == "0")
                {
                    if (Teksty.PytanieDomNie(1845) != DialogResult.Yes)
                        return;
                    poleArt = true;
                }

                if (poleArt)
                {
                    if (fmArtykuly.ShowDialog() != DialogResult.OK)
                        return;

                    CLArtykul artykul = fmArtykuly.ZwrocWybranyArtykul();
                    artykul.DodajKodKreskowy(kod_kreskowy);
                    Teksty.Informacja(Teksty.ZwrocTekst(1846) + artykul.PrefiksIndeks);
                    ZeskanujPozycje(0);
                    return;
                }

                // Any other reply is parsed into a CLArtRem. The list is sorted again by full
                // index so that prefix plus index can be found, and the row is updated in place
                // only if it is found among the loaded rows.
                CLArtRem artrem = new CLArtRem(wynik, -100000);
                tvArtykul.Sort((int)ArtykColumnOrder.PREFIKS, SortOrder.Ascending, true);//sortuje po pełnym indeksie
                tvArtykul.Sort((int)ArtykColumnOrder.INDEKS, SortOrder.Ascending, false);//sortuje po indeksie

                if (ZaladujListeKlawisz(artrem.prefiks + artrem.indeks) == 1)
                    DodajArtykulDoListy(artrem, tvArtykul.SelectedItems[0]);

                // After a scan by id, users with the WKK right are offered a label print for that
                // article.
                if (art_id != 0)
                    if (CLAkcja.SprawdzPrawo("WKK"))
                        if (Teksty.Pytanie(1896) == DialogResult.Yes)
                        {
                            DrukujKodKreskowyArtykulu(art_id);
                        }
            }
            finally
            {
                edKod.Clear();
                kod_kreskowy = "";
                edIloscSkan.Value = 1;
                ActiveControl = edKod;
            }
        }

        private void btZatwierdzSkan_Click(object sender, EventArgs e)
        {
            ZeskanujPozycje(0);
        }

        private void btWyczyscSkan_Click(object sender, EventArgs e)
        {
            edKod.Clear();
            kod_kreskowy = "";
        }

        private void edKod_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
                ZeskanujPozycje(0);
            else
                kod_kreskowy += e.KeyChar.ToString();

        }
        #endregion
#region pojedyncze skany
        /// <summary>
        /// Needs a configured Zebra printer name; without one it warns and returns. The article is
        /// loaded with the default currency as its retail price currency and passed to the label
        /// print dialog.
        /// </summary>
        private void DrukujKodKreskowyArtykulu(int art_id)
        {
            if (CLOgolne.Drukarka_Zebra == "")
            {
                Teksty.Uwaga(1345);
                return;
            }

            CLArtykul Artykul = CLArtykul.ZwrocArtykul(art_id, 0, CLOgolne.WalutaDomyslna, true, 1);
            Artykul.NrWalutyCenyDetalicznej = CLOgolne.WalutaDomyslna;

            WydrukEtykiet.FmWydrukEtykiet fmWydrukEtykiet = new WydrukEtykiet.FmWydrukEtykiet(null);
            fmWydrukEtykiet.WybranyArtykul(Artykul);
            fmWydrukEtykiet.ShowDialog();
        }

        /// <summary>
        /// Opens the scan details for the selected row while the article is locked on the server.
        /// odswiezaj is false for the whole time and is set back in finally.
        /// </summary>
        private void cmiSkany_Click(object sender, EventArgs e)
        {
            if (tvArtykul.SelectedItems.Count == 0)
                return;

            odswiezaj = false;
            try
            {
                ContainerListViewItem lvi = tvArtykul.SelectedItems[0];
                CLArtRem artrem = lvi.Tag as CLArtRem;

                //blokujemy artykuł, żeby nikt w tym czasie nie usunął treści migawki
                ZWRemanent remanent = new ZWRemanent();
                string nazwa = remanent.ZablokujArtykulWMigawce(nr_magazynu, artrem.art_id, CLUzytkownik.Uzytkownik.Uzyt_id);

                // A non-empty reply means the lock was not obtained. It is shown after message
                // 1894 and no dialog opens.
                if (nazwa != "")
                {
                    Teksty.Uwaga(Teksty.ZwrocTekst(1894) + nazwa);
                    return;
                }

                FmSkanDetaleRem fmSkanDetaleRem = new FmSkanDetaleRem(nr_magazynu, artrem);
                fmSkanDetaleRem.ShowDialog();

                // The lock is released by rs_id once the dialog closes. The row is reloaded from
                // the server only if a scan was deleted in the dialog.
                remanent.OdblokujArtykulSnapshot(artrem.rs_id);
                artrem.zablokowany = false;

                if (!fmSkanDetaleRem.ZwrocSkanUsuniety())
                    return;

                artrem = new CLArtRem(remanent.OdswiezArtykulZMigawki(artrem.rs_id), -100000);
                DodajArtykulDoListy(artrem, lvi);
            }
            finally
            {
                odswiezaj = true;
            }
        }

        /// <summary>
        /// Unlocks the selected article after confirmation and redraws its row with zablokowany
        /// cleared.
        /// </summary>
        private void cmiOdblokuj_Click(object sender, EventArgs e)
        {
            if (tvArtykul.SelectedItems.Count == 0)
                return;

            ContainerListViewItem lvi = tvArtykul.SelectedItems[0];
            CLArtRem artrem = lvi.Tag as CLArtRem;

            if (Teksty.Pytanie(1901) != DialogResult.Yes) // Czy na pewno odblokować artykuł?
                return;

            new ZWRemanent().OdblokujArtykulSnapshot(artrem.rs_id);
            artrem.zablokowany = false;
            DodajArtykulDoListy(artrem, lvi);
        }

#endregion
#region raport dostepnosci


        /// <summary>generuje raporty RaportStanów do katalogu RemanentRynek, aby wyeliminować błędy przy zamknięciu remanentu</summary>
        private static void GenerujRaportStanow()
        {
            // Writes one CSV per branch into a RemanentRynek folder under the current working
            // directory; branches with no main warehouse are skipped.
            if (!Directory.Exists("RemanentRynek"))
                Directory.CreateDirectory("RemanentRynek");

            ZWRemanent remanent = new ZWRemanent();

            Dictionary<int, CLFilia> filie = CLListaFilii.ZwrocWszystkieFilieMagazyny();
            foreach (int key in filie.Keys)
            {
                CLFilia filia = filie[key];
                CLMagazyn mag = filia.ZwrocMagazynGlowny();
                if (mag == null)
                    continue;
                string[] raport = remanent.RaportStanowMagRemanent(mag.NrMagazynu);
                // The file name is the branch short name plus the current date and time. Slashes,
                // colons, < and > become _ and spaces are removed, so a time part "10:15:00"
                // becomes "10_15_00".
                using(StreamWriter sw = new StreamWriter("RemanentRynek\\RaportRem" + (filia.Skrot + DateTime.Now.ToString()).Replace("/", "_").Replace(":", "_").Replace(" ", "").Replace(">", "_").Replace("<", "_") + ".csv", false, System.Text.Encoding.Default))
                {
                    sw.WriteLine("Prefiks;Indeks;Nazwa;Ilość;Cena;Numer PZ");
                    // The server returns pipe-separated rows, which are written with ; as the
                    // separator under a fixed header, in the system default code page.
                    foreach (string str in raport)
                        sw.WriteLine(str.Replace("|", ";"));
                }
            }
        }
#endregion
#region interfejs migawek

        private void rbWszystkie_CheckedChanged(object sender, EventArgs e)
        {
            // Changing the list-mode radio button reloads the snapshot from the first page.
            ZaladujStroneZMigawki(ZapytanieStrona.STRONA_FIRST);
        }

        private void btFiltr_Click(object sender, EventArgs e)
        {
            // For the filter dialog, OK shows the filter label only when filter text or a date
            // other than DateTime.MinValue is set, and Ignore hides it. Any result except Cancel
            // reloads from the first page. odswiezaj is false while the dialog is open.
            odswiezaj = false;
            try
            {
                DialogResult drc = fmFiltrMig.ShowDialog();
                if (drc == DialogResult.OK)
                    if (fmFiltrMig.filtr == "" && fmFiltrMig.data_dodania == DateTime.MinValue)
                        lbFiltr.Visible = false;
                    else
                        lbFiltr.Visible = true;
                if (drc == DialogResult.Ignore)
                    lbFiltr.Visible = false;

                if (drc != DialogResult.Cancel)
                    ZaladujStroneZMigawki(ZapytanieStrona.STRONA_FIRST);
            }
            finally
            {
                odswiezaj = true;
            }
        }

        private void Odswiez()
        {
            // An empty list is loaded from the first page; otherwise the current page is refreshed
            // in place.
            if (tvArtykul.Items.Count == 0)
            {
                ZaladujStroneZMigawki(ZapytanieStrona.STRONA_FIRST);
                return;
            }

            ZaladujStroneZMigawki(ZapytanieStrona.ODSWIEZ);
        }

        private void timOdswiez_Tick(object sender, EventArgs e)
        {
        }

        private void cbTylkoNiezerowe_CheckedChanged(object sender, EventArgs e)
        {
            // Commission inventories refill their list through FillListWithArticlesCommission;
            // others reload the snapshot from the first page.
            if(_isCommission)
            {
                FillListWithArticlesCommission();
            }
            else
            {
                ZaladujStroneZMigawki(ZapytanieStrona.STRONA_FIRST);

            }
        }

        private void btOdswiez_Click(object sender, EventArgs e)
        {
            // Refresh depends on the tab: the partial tab rebuilds its page, the commission tab
            // refills its list, and any other tab refreshes the snapshot list.
            if (tabControl1.SelectedTab == pageRemCz)
                Reload();
            else
                if (tabControl1.SelectedTab == pageRemKom)
                    FillListWithArticlesCommission();
                else
                    Odswiez();
        }
        #endregion

        private void timKlawisz_Tick(object sender, EventArgs e)
        {
            // Runs once typing pauses. The full-inventory filter comes first, so edFiltrCz is
            // looked up only while edFiltr is blank. The caret is then moved to the end of the
            // text.
            timKlawisz.Stop();

            if (edFiltr.Text.Trim() != "")
            {
                string str = edFiltr.Text.ToUpper();
                ZaladujListeKlawisz(str);
                edFiltr.SelectionStart = edFiltr.Text.Length;
                return;
            }

            if (edFiltrCz.Text.Trim() != "")
            {
                string str = edFiltrCz.Text.ToUpper();
                // The colour is reset to black before the lookup, and UpLoadListForFilter turns it
                // red again on a miss.
                edFiltrCz.ForeColor = System.Drawing.Color.Black;
                UpLoadListForFilter(str);
                edFiltrCz.SelectionStart = edFiltrCz.Text.Length;
            }
        }

        /// <summary>
        /// Imports a CSV of differences into a plus document (when rbNadwR is checked) or a minus
        /// document, for a warehouse chosen after the file. It does nothing on the full-inventory
        /// tab. Cancelling any question, the file dialog or the warehouse choice returns before
        /// anything is sent.
        /// </summary>
        private void btImportPlusMinus_Click(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == pageRem)
                return;
            ZWRemanent remanent = new ZWRemanent();
            string[] bledy = new string[0];
            string nazwaPliku = "";

            FmWyborMagazynu fmWyborMagazynu = new FmWyborMagazynu();

            if (rbNadwR.Checked)
            {
                if (Teksty.Pytanie(1965) != DialogResult.Yes)
                    return;

                string[] lista = ZaladujListeZPliku(out nazwaPliku);

                if (lista == null)
                    return;

                if (fmWyborMagazynu.ShowDialog() == DialogResult.Cancel) return;

                int selMagaz = fmWyborMagazynu.nrMagazynu;

                // Both imports pass the current user, the default currency number and the
                // warehouse chosen in FmWyborMagazynu.
                bledy = remanent.ImportPlusaZPliku(lista, CLUzytkownik.Uzytkownik.Uzyt_id, Waluty.ZwrocWaluteDomyslna().NrWaluty, selMagaz);
            }
            else
            {
                if (Teksty.Pytanie(1966) != DialogResult.Yes)
                    return;

                string[] lista = ZaladujListeZPliku(out nazwaPliku);

                if (lista == null)
                    return;

                if (fmWyborMagazynu.ShowDialog() == DialogResult.Cancel) return;

                int selMagaz = fmWyborMagazynu.nrMagazynu;

                bledy = remanent.ImportMinusaZPliku(lista, CLUzytkownik.Uzytkownik.Uzyt_id, Waluty.ZwrocWaluteDomyslna().NrWaluty, selMagaz);
            }

            if (bledy.Length != 0)
            {
                // The error file sits next to the imported file, for example "lista.csv" (or
                // "lista.CSV") becomes "lista_bledy.csv".
                string str_bledy = System.Text.RegularExpressions.Regex.Replace(nazwaPliku, @"\.csv", "_bledy.csv", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                // The error file is overwritten with one returned error per line, in the system
                // default code page, and its path is shown to the user.
                StreamWriter sw = new StreamWriter(str_bledy, false, System.Text.Encoding.Default);
                foreach (string linia in bledy)
                    sw.WriteLine(linia);
                sw.Close();

                Teksty.Informacja(Teksty.ZwrocTekst(1967) + str_bledy);
            }

            WypelnijListeDok();
        }

        /// <summary>
        /// Returns the data lines of the chosen CSV, without the header, and gives its path through
        /// nazwa. It returns null with nazwa empty if the dialog is cancelled, the name lacks
        /// ".csv", the file is empty or the first line is not the expected header.
        /// </summary>
        private string[] ZaladujListeZPliku(out string nazwa)
        {
            nazwa = "";
            OpenFileDialog oFDialog = new OpenFileDialog();
            oFDialog.RestoreDirectory = true;
            oFDialog.Filter = "Pliki CSV (*.csv)|*.csv";
            if (oFDialog.ShowDialog() != DialogResult.OK)
                return null;

            if (!oFDialog.FileName.ToLower().Contains(".csv"))
            {
                Teksty.Uwaga("Proszę wybrać plik *.csv");
                return null;
            }

            // Odczyt pliku importu
            StreamReader sr = new StreamReader(oFDialog.FileName, Encoding.Default);
            var lista = new List<string>();

            if (sr.EndOfStream)
            {
                sr.Close();
                Teksty.Uwaga("Dokument powinien zawierać dane w kolejności: PREFIKS;INDEKS;RÓŻNICA");
                return null;
            }

            string line = sr.ReadLine();

            // The header check ignores case and accepts the spelling with or without Polish
            // letters. Because it uses Contains, "prefiks;indeks;roznica;x" also passes.
            if (!(line.ToUpper().Contains("PREFIKS;INDEKS;RÓŻNICA")
                || line.ToUpper().Contains("PREFIKS;INDEKS;ROZNICA")))
            {
                sr.Close();
                Teksty.Uwaga("Dokument powinien zawierać dane w kolejności: PREFIKS;INDEKS;RÓŻNICA");
                return null;
            }

            // Every later line, blank ones included, is passed to the server import as it is.
            while (!sr.EndOfStream)
            {
                line = sr.ReadLine();
                lista.Add(line);
            }

            sr.Close();

            nazwa = oFDialog.FileName;

            return lista.ToArray();
        }

        /// <summary>
        /// Runs the server move for the warehouse key selected in cbMagazyn while a small progress
        /// form is shown. Only results -2, -1, 0 and 1 show a message.
        /// </summary>
        private void btPrzeniesRZ_Click(object sender, EventArgs e)
        {
            ZWRemanent remanent = new ZWRemanent();

            if (Teksty.Pytanie(2198) != DialogResult.Yes)
                return;

            FmProgressMaly fmProgress = new FmProgressMaly();
            fmProgress.Pokaz();
            int wynik = remanent.PrzeniesRZNaMinR((int)cbMagazyn.SelectedValue, CLUzytkownik.Uzytkownik.Uzyt_id);
            fmProgress.Zamknij();
            
            if (wynik == -1)
                Teksty.Uwaga(2195); //Niepewne przeniesienie
            if (wynik == 0)
                Teksty.Informacja(2196); //Brak niepewnych artykułów, żeby przenieść
            if (wynik == -2)
                Teksty.Blad(700); //Błąd podczas tworzenia nadw/-r
            if (wynik == 1)
                Teksty.Informacja(2197); //Niepewne przeniesienie na -R
        }

        /// <summary>
        /// Opens the warehouse data of the selected article for the current warehouse. If the
        /// returned location differs from the stored one, it is saved to the snapshot row on the
        /// server and the list is refreshed.
        /// </summary>
        private void edytujArtykulToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CLKontrahent.ZaladujKontrahenta(KontrId);

            CLArtRem artrem = tvArtykul.SelectedItems[0].Tag as CLArtRem;
            CLArtykul art = new CLArtykul(artrem.art_id);
            art.WypelnijDaneMagazynowe();
            var mag = art.Magazyny[nr_magazynu];

            FmDaneMagazynowe fmDaneMag = new FmDaneMagazynowe(art, mag, CLOgolne.AktualnieWybranaFilia, CLArtykul.Tryb.SrodkoweDaneMagazynowe);
            fmDaneMag.ShowDialog();
            string lok = fmDaneMag.ZwrocLokalizacje();
            if (lok != art.Magazyny[nr_magazynu].Lokalizacja)
            {
                artrem.lokalizacja = lok;
                ZWRemanent remanent = new ZWRemanent();
                remanent.AktualizujLokalizacje(nr_magazynu, CLUzytkownik.Uzytkownik.Uzyt_id, lok, artrem.rs_id, artrem.art_id);
                Odswiez();
            }
        }

        #region Zamykanie remanentu

        /// <summary>
        /// Closing needs every plus/minus document finished and no unfinished commission locations.
        /// A null from SprawdzCzyRemanentKomisu ends the close without a message, and a commission
        /// inventory needs an extra confirmation before CloseInventory.
        /// </summary>
        private void btZamknijRem_Click(object sender, EventArgs e)
        {
            if (!SprawdzCzyZakonczonePlusRMinusR())
            {
                Teksty.Informacja("Nie można zamknąć remanentu, dopóki nie wszystkie PlusR i MinR zostaną zamknięte");
                return;
            }

            ZWRemanent zwRemanent = new ZWRemanent();
            //sprawdzenie czy są niezakończone lokalizacje - domyślnie żadnych nie ma ale na wszelki lepiej sprawdzić
            var unfinishedLoc = zwRemanent.ZwrocListeNiezaokoczonychLokKomisowych();
            if (unfinishedLoc != null && unfinishedLoc.Length > 0 )
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Niezakończone lokalizacje : ");
                // Each unfinished location is put on its own line after the heading.
                foreach( var lokalizacja in unfinishedLoc)
                {
                    sb.AppendLine();
                    sb.Append(lokalizacja);
                }
                Teksty.Informacja(sb.ToString());
                return;
            }

            var remanentKomisu = zwRemanent.SprawdzCzyRemanentKomisu(nr_magazynu);
            if (!remanentKomisu.HasValue)
                return;
            if (remanentKomisu.Value && Teksty.Pytanie(2232) != DialogResult.Yes)
                return;
            CloseInventory(remanentKomisu);
        }

        /// <summary>
        /// Loads plus/minus documents for both the "N" and "Y" arguments and returns false at the
        /// first row whose tenth pipe-separated field is not "0". An empty combined list counts as
        /// finished.
        /// </summary>
        bool SprawdzCzyZakonczonePlusRMinusR()
        {
            ZWRemanent remanent = new ZWRemanent();
            bool poprawny = true;
            string[] wynikN = remanent.ZaladujPlusyMinusy("N");
            string[] wynikT = remanent.ZaladujPlusyMinusy("Y");
            string[] wyniki = wynikN.Concat(wynikT).ToArray();

            foreach (string wynik in wyniki)
                if (wynik.Split('|')[9] != "0")
                {
                    poprawny = false;
                    break;
                }

            return poprawny;
        }



        /// <summary>
        /// After confirmation, if the branch has unclosed partial-inventory documents, only those
        /// documents are generated and the full close is skipped. Otherwise ZamknijRemanent runs
        /// with the four-step progress form. remanentKomisu must have a value here, which
        /// btZamknijRem_Click ensures before calling.
        /// </summary>
        private void CloseInventory( bool? remanentKomisu)
        {
            const int KROKOW_ZAMKNIECIA_REMANENTU = 4;
            if (Teksty.Pytanie(930) != DialogResult.Yes)
                return;

            FmProgress fmProgress = new FmProgress("", KROKOW_ZAMKNIECIA_REMANENTU, 1);

            InventoryDocumentService inventoryDocumentService = new InventoryDocumentService();
            var unclosedPartialInventoryDocuments = inventoryDocumentService.GetUnclosedDocuments( CLOgolne.AktualnieWybranaFilia);
            if (unclosedPartialInventoryDocuments.Any())
            {
                GenerateParitalInventoryDocumentOnly(unclosedPartialInventoryDocuments);
            }
            else
            {
                ZamknijRemanent(remanentKomisu.Value, ref fmProgress);
            }

            // A stock report can be generated afterwards, and the document tab is refreshed if it
            // is the one showing.
            if (Teksty.Pytanie(2237) == DialogResult.Yes)
            {
                fmProgress.ZmienTekst("Generowanie raportu stanów magazynowych.");
                GenerujRaportStanow();
            }

            if (tabControl1.SelectedTab == pageDok)
                OdswiezDok();
        }
        
        /// <summary>
        /// Sets buttons for the partial-inventory tab: nearly all actions are off, export is on
        /// only when either partial list has rows, and the details button is shown.
        /// </summary>
        private void GenerowanieZakladkiRemamentCzesciowy(bool? remanentKomisu, ContainerListViewItem lvi, ContainerListViewItem lvidok, CLDokumentBase objdok)
        {
            anNowyDokRem.Enabled = false;
            anImportPlusMin.Enabled = false;

            anUsunDokRem.Enabled = false;
            anArtykuly.Enabled = false;
            anZamknijPlusMinus.Enabled = false;
            anDrukuj.Enabled = false;
            anSnapshot.Enabled = false;
            anUsunSnapshot.Enabled = false;
            anImport.Enabled = false;
            anEdytuj.Enabled = false;
            anEksport.Enabled = false;
            if (tvArtykulCz.Items.Count > 0 || tvArtykulCzPlus.Items.Count > 0)
                anEksport.Enabled = true;
            anSkanowanie.Enabled = false;
            anPrzeniesRZ.Enabled = false;
            anFiltrujMig.Enabled = false;
            anNowyDokRem.Enabled = false;
            anPrzeksieguj.Enabled = false;


            btSzczegoly.Visible = true;
            btSzczegoly.Enabled = true;
        }
        /// <summary>
        /// Sets buttons for the article-list tab: snapshot, scanning, move and article actions are
        /// on only for a non-commission inventory. Edit also needs a selected row and export needs
        /// list rows; remanentKomisu must have a value.
        /// </summary>
        private void GenerowanieZakladkiListaArtykulow(bool? remanentKomisu, ContainerListViewItem lvi, ContainerListViewItem lvidok, CLDokumentBase objdok)
        {
            anNowyDokRem.Enabled = false;
            anImportPlusMin.Enabled = false;

            anUsunDokRem.Enabled = false;
            btSzczegoly.Visible = false;
            btSzczegoly.Enabled = false;

            anArtykuly.Enabled = !remanentKomisu.Value;
            anZamknijPlusMinus.Enabled = false;
            anDrukuj.Enabled = false;
            anSnapshot.Enabled = !remanentKomisu.Value;
            anUsunSnapshot.Enabled = !remanentKomisu.Value;
            anImport.Enabled = true;
            anEdytuj.Enabled = false;
            if (lvi != null)
                anEdytuj.Enabled = !remanentKomisu.Value;
            anEksport.Enabled = false;
            if (tvArtykul.Items.Count > 0)
                anEksport.Enabled = true;
            anSkanowanie.Enabled = !remanentKomisu.Value;
            anPrzeniesRZ.Enabled = !remanentKomisu.Value;
        }
        /// <summary>
        /// Sets buttons for the internal-documents tab: closing a plus/minus document needs a
        /// selected document with status Z, deleting also needs a non-commission inventory, and
        /// printing needs status W. objdok is read only when lvidok is not null.
        /// </summary>
        private void GenerowanieZakladkiDokumentyWewnetrzne(bool? remanentKomisu, ContainerListViewItem lvidok, CLDokumentBase objdok)
        {
            anSnapshot.Enabled = false;
            anUsunSnapshot.Enabled = false;
            anArtykuly.Enabled = false;
            anImport.Enabled = false;
            anZerowanie.Enabled = false;

            btSzczegoly.Visible = false;
            btSzczegoly.Enabled = false;

            anNowyDokRem.Enabled = !remanentKomisu.Value;
            anImportPlusMin.Enabled = !remanentKomisu.Value;
            anZamknijPlusMinus.Enabled = false;
            if (lvidok != null && objdok.Status == "Z")
                anZamknijPlusMinus.Enabled = true;
            anEdytuj.Enabled = false;
            if (lvidok != null)
                anEdytuj.Enabled = !remanentKomisu.Value;
            anUsunDokRem.Enabled = false;
            if (lvidok != null && objdok.Status == "Z")
                anUsunDokRem.Enabled = !remanentKomisu.Value;
            anDrukuj.Enabled = false;
            if (lvidok != null && objdok.Status == "W")
                anDrukuj.Enabled = true;
        }
        #endregion


        private void cbMagazynCz_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected item's Key is the warehouse number. It is stored in nr_magazynu, which
            // other tabs share, before the location list and the page are rebuilt.
            nr_magazynu = ((KeyValuePair<int, string>)cbMagazynCz.SelectedItem).Key;
            PartialInventoryPage.SelectedWarehouseLocalisation = PartialLocalisationHelpers.GetSelectedWarehouseLocalisations(nr_magazynu);
            SetPage();
            UstawPrzyciski();
        }

        /// <summary>
        /// Builds a new page from the current controls on every call, so changes to checkboxes,
        /// radio buttons or the warehouse take effect on the next SetPage or Reload.
        /// </summary>
        PartialInventoryPage CreateObjectPartialInvetoryPage()
        {
            return new PartialInventoryPage(new PartialInventoryModel()
            {
                ArticklesListView = tvArtykulCz,
                ArticklesPlusListView = tvArtykulCzPlus,
                OnlyNotZero = cbTylkoNiezeroweCz.Checked,
                RbDiffrences = rbTylkoRozniceCz,
                RbUnCountable = rbTylkoNiepoliczoneCz,
                Warehouse_ID = nr_magazynu
            });
        }

        /// <summary>
        /// Replaces partialInventoryPage and loads it from snapshots; Reload does the same but
        /// calls SetReloadPage.
        /// </summary>
        void SetPage()
        {
            partialInventoryPage = CreateObjectPartialInvetoryPage();
            partialInventoryPage.SetPageFromSnapShots();
        }

        private void rbWszystkieCz_CheckedChanged(object sender, EventArgs e)
        {
            SetPage();
        }

        private void tvArtykulCz_ColumnClick(object sender, ContainerListViewEventArgs e)
        {
            var column = e.ColumnHeader.Index;
            // Each click flips one shared direction and sorts both partial lists the same way. For
            // example, the first click sorts ascending and the next click on any column sorts
            // descending.
            var direction = (AscendingDescending ? SortOrder.Ascending : SortOrder.Descending) ;
            tvArtykulCz.Sort(column, direction , true);
            tvArtykulCzPlus.Sort(column, direction, true);
            AscendingDescending = !AscendingDescending;
        }

        /// <summary>
        /// The two partial lists act as one selection: selecting in one clears the other's
        /// selection.
        /// </summary>
        private void tvArtykulCz1_SelectedItemsChanged(object sender, EventArgs e)
        {
            tvArtykulCz.SelectedItems.Clear();
        }

        private void tvArtykulCz_SelectedItemsChanged(object sender, EventArgs e)
        {
            tvArtykulCzPlus.SelectedItems.Clear();
            // When the list is sorted, the selected row's text in the main sort column (column 4
            // when two sort keys are active) is compared case-insensitively with the start of
            // edFiltr. With filter "AB", a row "ABC1" keeps the filter while a row "XY" or "A"
            // clears it.
            if (tvArtykulCz.SortColumns.Length > 0)
            {
                ContainerListViewItem container = tvArtykulCz.SelectedItems[0];
                if (container != null)
                {

                    string item_filtr = container.SubItems[tvArtykulCz.SortColumns[0].Index].Text;

                    if (tvArtykulCz.SortColumns.Length > 1)  // dla przypadku sortowania po indeksie jako gl. czesc sortowania
                    {
                        item_filtr = container.SubItems[4].Text;
                    }
                    string filtr = edFiltr.Text;

                    if (filtr != "")
                    {
                        if (item_filtr.Length >= filtr.Length)
                        {
                            if (item_filtr.Substring(0, filtr.Length).ToLower() != filtr.ToLower())
                            {
                                edFiltr.Text = "";
                            }
                        }
                        else
                        {
                            edFiltr.Text = "";
                        }
                    }
                }
            }
            // Buttons are updated even when the list is not sorted.
            UstawPrzyciski();
        }
        void Reload()
        {
            partialInventoryPage = CreateObjectPartialInvetoryPage();
            partialInventoryPage.SetReloadPage();
        }
    }
    #endregion

}
