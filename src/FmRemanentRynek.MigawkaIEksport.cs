/*
 * Drives the stock-count snapshot workflow of a warehouse form and the exports and document list
 * built on it. A snapshot is created in batches of article ids, or for one picked article, after a
 * pre-check that can stop the run. The differences-only view or the first snapshot page is then
 * loaded. Counted quantities are edited or accepted under a per-article lock that is always
 * released in a finally block. Most handlers set odswiezaj to false while they work, restore it in
 * finally, and finish by calling UstawPrzyciski to recompute the buttons for the current tab and
 * selection.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using SelroTro.ModulBazowy;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Komponenty.TreeList;
using SelroTro.Zwrotnica;
using System.Linq;
using SelroTro.RemanentRynek.PartialInventory.Model;
using SelroTro.RemanentRynek.PartialInventory;

namespace SelroTro.RemanentRynek
{

    public partial class FmRemanentRynek : FmModulBazowy
    {
        /// <summary>
        /// Asks for an article filter, runs the pre-check, and then sends the snapshot request in
        /// batches of 100 article ids. Afterwards it either switches the article list into the
        /// differences-only view or reloads the first snapshot page.
        /// </summary>
        private void btSnapshot_Click(object sender, EventArgs e)
        {

            // One ZWRemanent instance serves every batch request of this run.
            ZWRemanent obsRem = new ZWRemanent();

            FmFiltrArt form = new FmFiltrArt(false);
            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Refreshing is held off for the whole operation, and the finally block turns it back
            // on even after the early returns below.
            this.odswiezaj = false;
            try
            {

                // Declining here skips only creating the snapshot; the pre-check and the loading
                // of the view below still run.
                bool wykonajMigawke = true;
                if (form.ZwrocRoznice())
                {
                    if (Teksty.Pytanie("Czy chcesz wykonać nową migawkę stanów dla filtrowanych artykułów?") == DialogResult.No)
                    {
                        wykonajMigawke = false;
                    }
                }


                string[] listaArtykul;
                // The pre-check fills listaArtykul, which drives the batching, and returns true
                // when the run must stop. It runs even when the user declined a new snapshot.
                if (SprawdzDostawyPrzedMigawka(form.ZwrocFiltr(), form.ZwrocRoznice(), 0, form.ZwrocZerowanie(), out listaArtykul))
                {
                    return;
                }


                if (wykonajMigawke)
                {
                    int countArticle = 0; string artIds = "";
                    // Integer division sets the number of progress steps, one per full batch. For
                    // example, 250 articles give 2 steps, and the last 50 are sent after the loop
                    // without a step of their own.
                    int iloscPetli = listaArtykul.Length / 100;
                    FmProgress fmProgress = new FmProgress("Trwa tworzenie migawki...", iloscPetli, 1);
                    fmProgress.Pokaz();
                    foreach (string art in listaArtykul)
                    {
                        countArticle++;
                        // Each entry is '|'-separated, and only its first field, the article id,
                        // is used.
                        string[] artArr = art.Split('|');

                        // Ids pile up with a trailing comma, e.g. "12,34,", until the batch is
                        // flushed.
                        artIds = artIds + artArr[0] + ",";

                        // Every hundredth article flushes the collected ids as one request.
                        if (countArticle % 100 == 0)
                        {
                            fmProgress.Krok();
                            // Turns "12,34," into " a.art_id in (12,34) ": the prefix is added,
                            // the Substring drops the trailing comma, and the closing parenthesis
                            // is appended.
                            artIds = (" a.art_id in (" + artIds);
                            artIds = (artIds.Substring(0, artIds.Length - 1));
                            artIds += ") ";

                            // A non-empty returned array counts as failure. The run stops with an
                            // error, and the code takes no step to undo batches that were already
                            // sent.
                            if (obsRem.PrzygotujDaneDoMigawki(nr_magazynu,
                                artIds, form.ZwrocRoznice(), CLUzytkownik.Uzytkownik.Uzyt_id, 0, form.ZwrocZerowanie(), form.ZwrocTylkoNiezerowe()).Length > 0)
                            {
                                fmProgress.Zamknij();
                                Teksty.Blad(904);
                                return;
                            }
                            // The batch buffer is emptied so that the next hundred ids start a new
                            // clause.
                            artIds = "";
                        }
                        // Cancel is checked after every article, not only at batch boundaries, so
                        // a run can stop partway with some batches already done.
                        if (fmProgress.Anuluj)
                        {
                            fmProgress.Zamknij();
                            return;
                        }

                    }

                    // Sends the remainder of fewer than 100 ids. If the list was empty or its
                    // length a multiple of 100, the buffer is empty and nothing more is sent.
                    if (artIds != "")
                    {
                        //wykonanie migawki
                        artIds = (" a.art_id in (" + artIds);
                        artIds = (artIds.Substring(0, artIds.Length - 1));
                        artIds += ") ";

                        if (obsRem.PrzygotujDaneDoMigawki(nr_magazynu,
                            artIds, form.ZwrocRoznice(), CLUzytkownik.Uzytkownik.Uzyt_id, 0, form.ZwrocZerowanie(), form.ZwrocTylkoNiezerowe()).Length > 0)
                        {
                            fmProgress.Zamknij();
                            Teksty.Blad(904);
                            return;
                        }
                    }
                    fmProgress.Zamknij();

                }
                // The label's visibility also records which view is loaded; btEksport_Click reads
                // it to choose between exporting the list rows and querying the database.
                lbRoznice.Visible = false;
                if (form.ZwrocRoznice())
                {
                    //załadować tylko różnice
                    lbRoznice.Visible = true;
                    // The differences view turns paging off, uses the filter text box in place of
                    // edFiltr, and sets a very large page size. It also disables and hides the
                    // three view radio buttons.
                    tvArtykul.Stronicowanie = false;
                    tvArtykul.FilterTextBox = ftbArtykul;
                    ftbArtykul.Visible = true;
                    edFiltr.Visible = false;
                    rozmiar_strony = 500000;
                    rbTylkoRoznice.Enabled = false;
                    rbTylkoNiepoliczone.Enabled = false;
                    rbWszystkie.Enabled = false;
                    rbTylkoRoznice.Visible = false;
                    rbTylkoNiepoliczone.Visible = false;
                    rbWszystkie.Visible = false;
                    FmProgressMaly fmProgressMaly = new FmProgressMaly();
                    fmProgressMaly.Pokaz();
                    ZaladujTylkoRoznice(form.ZwrocFiltr());
                    fmProgressMaly.Zamknij();
                }
                    else
                {
                    // Without the differences option, the normal paged snapshot view is reloaded
                    // from its first page.
                    ZaladujStroneZMigawki(ZapytanieStrona.STRONA_FIRST, "");
                }
            }
            finally
            {
                this.odswiezaj = true;
            }
        }

        /// <summary>
        /// Returns true when the caller must not go on; lista_art receives the articles to
        /// snapshot. An art_id_src of 0 means the filter is used, and a non-zero value means one
        /// article.
        /// </summary>
        private bool SprawdzDostawyPrzedMigawka(string filtr, bool roznice, int art_id_src, bool zerowanie, out string[] lista_art)
        {
            odswiezaj = false;
            try
            {
                //sprawdzic przed wykonaniem migawki czy były jak zerować to
                FmProgressMaly fmProgress1 = new FmProgressMaly();
                fmProgress1.Pokaz();

                ZWRemanent obsRem = new ZWRemanent();
                string[] klucze;
                // The out array klucze signals problems: a first entry of "BLAD" is an error, and
                // any other entries are keys that are shown only when zeroing was requested.
                lista_art = obsRem.SprawdzDanePrzedMigawka(filtr, roznice, art_id_src, nr_magazynu, out klucze);
                fmProgress1.Zamknij();
                // With an empty klucze, or with keys but zeroing off, the method returns false and
                // the snapshot goes ahead.
                if (klucze.Length > 0)
                {
                    if (klucze[0] == "BLAD")
                    {
                        Teksty.Blad(702);
                        return true;
                    }
                    else
                    {
                        if (zerowanie)
                        {
                            // The keys are shown in FmRzMig, and the run stops whatever the user
                            // does in that dialog.
                            FmRzMig form2 = new FmRzMig(klucze);
                            form2.ShowDialog();
                            return true;
                        }
                    }
                }
                return false;
            }
            finally
            {
                this.odswiezaj = true;
            }
        }

        /// <summary>
        /// Clears the article list and fills it with the differences returned for the given filter.
        /// The filter and date kept in fmFiltrMig are passed along with it.
        /// </summary>
        private void ZaladujTylkoRoznice(string filtr)
        {
            ZWRemanent obsRem = new ZWRemanent();
            string[] lista = obsRem.ZaladujSnapshotTylkoRoznice(filtr, nr_magazynu,
                fmFiltrMig.filtr,fmFiltrMig.data_dodania);

            tvArtykul.BeginUpdate();
            tvArtykul.Items.Clear();
            if (lista.Length > 0)
            {
                foreach (string item in lista)
                {
                    // Each returned string becomes a CLArtRem row, added as a new row rather than
                    // replacing an existing item.
                    DodajArtykulDoListy(new CLArtRem(item, 0), null, false, true);

                }
                // The first row is selected only when at least one row was added.
                tvArtykul.FirstVisibleItem.ZaznaczItem();
            }

            tvArtykul.EndUpdate();
        }

        /// <summary>
        /// Asks for the scope, confirms, and deletes snapshot rows for the chosen date and filter.
        /// The only-uncounted option can limit the deletion further.
        /// </summary>
        private void btUsunSnapshot_Click(object sender, EventArgs e)
        {
            this.odswiezaj = false;
            try
            {
                FmFiltrArt form = new FmFiltrArt(true);
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                if (Teksty.Pytanie(909) != DialogResult.Yes)
                {
                    return;
                }

                ZWRemanent obsRem = new ZWRemanent();
                FmProgressMaly fmProgress1 = new FmProgressMaly();
                fmProgress1.Pokaz();
                // A false return means the delete failed; the progress window is closed before the
                // error is shown.
                if (!obsRem.UsunSnapshot(nr_magazynu, form.ZwrocDate(), form.ZwrocFiltr(), form.ZwrocTylkoNiepoliczone()))
                {
                    fmProgress1.Zamknij();
                    Teksty.Blad(907);
                    return;
                }
                fmProgress1.Zamknij();


                Teksty.Informacja(908);
                // After a successful delete, the first page is reloaded and the buttons are
                // recomputed against the remaining data.
                ZaladujStroneZMigawki(ZapytanieStrona.STRONA_FIRST, "");
                UstawPrzyciski();
            }
            finally
            {
                this.odswiezaj = true;
            }
        }


        /// <summary>
        /// Reshapes a dictionary keyed by rs_id into "rs_id|first|second" strings. For example, key
        /// 7 with value "15|3|x" gives "7|15|3". Fields after the second are dropped, and each
        /// value must hold at least two fields.
        /// </summary>
        private string[] ZwrocListeDoWyslania(Dictionary<int, string> lista)
        {
            List<string> dane = new List<string>();
            foreach (int rs_id in lista.Keys)
            {
                string[] pola = lista[rs_id].Split('|');
                dane.Add(rs_id.ToString() + "|" + pola[0] + "|" + pola[1]);
            }
            return dane.ToArray();
        }



        #region Button
        /// <summary>
        /// Funkcja wywoływana za każdym skokiem konrolki tabcontrol1 oraz kiedy pojawi się nólta pozyta
        /// </summary>
        private void UstawPrzyciski()
        {
            // A nullable result from the commission check is passed unchanged to whichever tab
            // builder runs, so all three states reach it.
            bool? remanentZamkniety = (new ZWRemanent().SprawdzCzyRemanentKomisu(nr_magazynu));

            ContainerListViewItem zaznaczoneArt = null;
            ContainerListViewItem zaznaczoneDok = null;
            CLDokumentBase dok = null;
            // When both article lists have a selection, the partial-count list wins because it is
            // read last.
            if (tvArtykul.SelectedItems.Count > 0)
            {
                zaznaczoneArt = tvArtykul.SelectedItems[0];
            }
            if (tvDokumenty.SelectedItems.Count > 0)
            {
                zaznaczoneDok = tvDokumenty.SelectedItems[0];
                dok = (CLDokumentBase)zaznaczoneDok.Tag;
            }
            if (tvArtykulCz.SelectedItems.Count > 0)
            {
                zaznaczoneArt = tvArtykulCz.SelectedItems[0];
            }

            // Dispatches on the TabIndex property of the selected page, not on its position. A
            // page whose TabIndex is not 0 to 3 updates no buttons.
            switch (tabControl1.SelectedTab.TabIndex)
            {
                case 0:
                    {
                        GenerowanieZakladkiListaArtykulow(remanentZamkniety, zaznaczoneArt, zaznaczoneDok, dok);
                    }
                    break;
                case 1:
                    {
                        GenerowanieZakladkiRemamentCzesciowy(remanentZamkniety, zaznaczoneArt, zaznaczoneDok, dok);
                    }
                    break;
                case 2:
                    {
                        GenerowanieZakladkiDokumentyWewnetrzne(remanentZamkniety, zaznaczoneDok, dok);
                    }
                    break;
                case 3:
                    {
                        GenerowanieZakladkiRemamentKomis(remanentZamkniety, zaznaczoneArt, zaznaczoneDok, dok);
                    }
                    break;
            }


        }

        /// <summary>
        /// Lets the user pick one article in the article module, takes a snapshot of just that
        /// article, and then reloads the list positioned on it.
        /// </summary>
        private void btArtykuly_Click(object sender, EventArgs e)
        {


            ZWRemanent obsRem = new ZWRemanent();

            this.odswiezaj = false;
            try
            {
                fmArtykuly.Tag = CLModuly.ListaModulow["Artykuly"];
                fmArtykuly.UstawMagazynFilie(CLOgolne.AktualnieWybranaFilia, nr_magazynu);

                fmArtykuly.Wybor_Enter = true;
                if (fmArtykuly.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                CLArtykul art = fmArtykuly.ZwrocWybranyArtykul();
                // A warehouse number of 0 means none is set yet, so the picked article's warehouse
                // is adopted.
                if (nr_magazynu == 0)
                {
                    nr_magazynu = art.NrMagazynu;
                }

                bool zerowanie = false;
                bool tylko_roznice = false;

                //przeprowadzenie migawki
                string[] listaArtykul;
                // With zeroing off and no filter, the pre-check stops the run only on its "BLAD"
                // error; the key dialog cannot appear here.
                if (SprawdzDostawyPrzedMigawka("", false, art.Art_id, false, out listaArtykul))
                {
                    return;
                }
                FmProgressMaly fmProgress = new FmProgressMaly();
                fmProgress.Pokaz();
                // The id clause is empty and the article id is passed as the source instead, so
                // only this article is prepared.
                if (obsRem.PrzygotujDaneDoMigawki(nr_magazynu,
                    "",
                    tylko_roznice, CLUzytkownik.Uzytkownik.Uzyt_id, art.Art_id, zerowanie, false).Length > 0)
                {
                    fmProgress.Zamknij();
                    Teksty.Blad(904);
                    return;
                }
                fmProgress.Zamknij();


                string indeks = "";
                // The search key follows the first sort column. Any sort other than PREFIKS or
                // INDEKS is replaced by PREFIKS then INDEKS, and the prefix-and-index text is
                // used. With no sort column the key stays empty.
                if (tvArtykul.SortColumns.Length > 0)
                {
                    switch (tvArtykul.SortColumns[0].Index)
                    {
                        case (int)ArtykColumnOrder.PREFIKS:
                            indeks = art.PrefiksIndeks;
                            break;
                        case (int)ArtykColumnOrder.INDEKS:
                            indeks = art.Indeks;
                            break;
                        default:
                            {
                                tvArtykul.Sort((int)ArtykColumnOrder.PREFIKS, SortOrder.Ascending, true);
                                tvArtykul.Sort((int)ArtykColumnOrder.INDEKS, SortOrder.Ascending, false);
                                indeks = art.PrefiksIndeks;

                            }
                            break;
                    }

                }

                // The list is refreshed first so that the keyed load below can find the newly
                // added article.
                Odswiez();
                ZaladujListeKlawisz(indeks);
                UstawPrzyciski();
            }
            finally
            {
                this.odswiezaj = true;
            }

        }

        /// <summary>
        /// On the snapshot tab, edits the counted quantity of the selected article under a lock. On
        /// any other tab, opens the selected document for viewing or editing.
        /// </summary>
        private void btEdytuj_Click(object sender, EventArgs e)
        {
            ZWRemanent obsRem = new ZWRemanent();
            ZWDokument obsDok = new ZWDokument();

            if (tabControl1.SelectedTab == pageRem)
            {
                // Only an empty list is checked for; when rows exist, a selected row is assumed.
                if (tvArtykul.Items.Count == 0)
                {
                    return;
                }
                ContainerListViewItem itemArt = tvArtykul.SelectedItems[0];
                CLArtRem artRem = (CLArtRem)itemArt.Tag;

                // An empty return means this user now holds the lock. Otherwise the returned text
                // names the current holder, is shown after message 1894, and no unlock is done
                // because the lock is not ours.
                string zablokowal = obsRem.ZablokujArtykulWMigawce(nr_magazynu, artRem.art_id, CLUzytkownik.Uzytkownik.Uzyt_id);
                if (zablokowal != "")
                {
                    Teksty.Uwaga(Teksty.ZwrocTekst(1894) + zablokowal);
                    return;
                }

                odswiezaj = false;
                try
                {
                    // The row is re-read by rs_id so that the dialog starts from the stored
                    // values, not from what the list last showed.
                    artRem = new CLArtRem(obsRem.OdswiezArtykulZMigawki(artRem.rs_id), -100000);
                    DodajArtykulDoListy(artRem, itemArt);
                    // A negative stock after subtracting issues cannot be edited; the finally
                    // block still releases the lock.
                    if (artRem.StanMinusWz < 0)
                    {
                        Teksty.Uwaga("Nie można wyedytować ujemnego stanu.");
                        return;
                    }



                    //sprawdzenie aktualnego stanu rezerwacji
                    artRem.stan_rez = obsRem.ZwrocStanRZDoRem(artRem.art_id, nr_magazynu);



                    FmEdycjaArtRem form = new FmEdycjaArtRem(
                        artRem.prefiks + " " + artRem.indeks + " " + artRem.nazwa,
                        artRem.stan_stwierdzony,
                        artRem.StanMinusWz,
                        artRem.rs_id,
                        artRem.art_id,
                        nr_magazynu,
                        artRem.mig_id,
                        artRem.uwagi,
                        artRem.stan_rez,
                        artRem.stan_calk);
                    if (form.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }


                    //uaktualnienie w bazie
                    if (!obsRem.AktualizujArtykulRemanent(artRem.art_id, nr_magazynu, form.ZwrocIlosc(), form.ZwrocUwagi(), CLUzytkownik.Uzytkownik.Uzyt_id, false))
                    {
                        Teksty.Blad(700);
                        return;
                    }
                    //sprawdzenie aktualnego stanu rezerwacji
                    artRem.stan_rez = obsRem.ZwrocStanRZDoRem(artRem.art_id, nr_magazynu);
                    // The local object is updated to match what was saved instead of being read
                    // again from the database.
                    artRem.stan_stwierdzony = form.ZwrocIlosc();
                    artRem.uwagi = form.ZwrocUwagi();
                    artRem.data_zmiany = DateTime.Now;
                    artRem.uzyt = CLUzytkownik.Uzytkownik.Login;
                    //dalej do następnego indeksu
                    if (itemArt.NextVisibleItem != null)
                    {
                        itemArt.NextVisibleItem.ZaznaczItem();
                    }
                }
                finally
                {
                    // This runs on every exit after the lock was taken, including a cancelled
                    // dialog and the negative-stock return. The flag is cleared by hand and the
                    // row is redrawn without the lock mark.
                    obsRem.OdblokujArtykulSnapshot(artRem.rs_id);
                    artRem.zablokowany = false; //ręczne odblokowanie
                    DodajArtykulDoListy(artRem, itemArt);
                    this.odswiezaj = true;
                }
            }
            else
            {
                //dokumenty
                ContainerListViewItem itemDok = tvDokumenty.SelectedItems[0];
                // As in the article branch, a selected document is assumed to exist.
                CLDokumentBase dok = (CLDokumentBase)itemDok.Tag;
                SelroTro.Dokumenty.FmDokumenty.TrybDokumentow tdoc = SelroTro.Dokumenty.FmDokumenty.TrybDokumentow.PodgladDokumentow;
                // Only status "Z" opens the document for editing; every other status opens it
                // read-only.
                if (dok.Status == "Z")
                {
                    tdoc = SelroTro.Dokumenty.FmDokumenty.TrybDokumentow.EdycjaDokumentow;
                }
                bool zablokujDok = false;
                bool zmianaPodgladu = false;
                if (tdoc == SelroTro.Dokumenty.FmDokumenty.TrybDokumentow.EdycjaDokumentow)
                {
                    // If the document lock is refused, the document opens read-only and
                    // zmianaPodgladu tells the form that it was downgraded.
                    zablokujDok = dok.ZablokujDokument(true);
                    if (!zablokujDok)
                    {
                        tdoc = SelroTro.Dokumenty.FmDokumenty.TrybDokumentow.PodgladDokumentow;
                        zmianaPodgladu = true;
                    }
                }
                SelroTro.Dokumenty.FmPozycje form = new SelroTro.Dokumenty.FmPozycje(dok, tdoc, zmianaPodgladu, false, true, false);
                form.ShowDialog();

                // Release only what this call locked; a read-only opening locked nothing.
                if (zablokujDok)
                {
                    obsDok.ZwolnijDokumentDoEdycji(dok.DokId, dok.Rodzaj, false, 0);
                }
                //zmienia sie numer dokumentu, wiec trzeba go zaladowac ponownie
                if (dok.Rodzaj == "N")
                {
                    // The document is read again by id using the same kind that WypelnijListeDok
                    // chose: "N" means CLDokumentSp and any other kind CLDokumentMag.
                    dok = CLDokumentSp.ZwrocDokumentSp(dok.DokId);
                }
                else
                    dok = CLDokumentMag.ZwrocDokumentMag(dok.DokId);

                // A null reload means the document no longer exists, so its row is removed instead
                // of rebuilt.
                if (dok != null)
                {
                    ZbudujWierszDok(dok, itemDok);

                }
                else
                    tvDokumenty.Items.Remove(itemDok);
            }
            UstawPrzyciski();
        }


        /// <summary>
        /// When the list is not active, focus goes back to the code box and nothing is edited.
        /// </summary>
        private void tvArtykul_DoubleClick(object sender, EventArgs e)
        {
            //ustawienie na liste, chyba trzeba zawrocic focus
            if (!lista_aktywna)
            {
                edKod.Focus();
                return;
            }

            // Edit is called only when anEdytuj is enabled, as in the Enter key handler.
            if (anEdytuj.Enabled)
            {
                btEdytuj_Click(null, null);
            }
        }
        #endregion

        #region TreeView

        /// <summary>
        /// Keeps the typed search text only while the selected row still starts with it, ignoring
        /// case. For example, "ab" stays for "ABC12" and is cleared for "X1" or for text shorter
        /// than the filter. With more than one sort column, the combined prefix-and-index column is
        /// compared.
        /// </summary>
        private void tvArtykul_SelectedItemsChanged(object sender, EventArgs e)
        {
            //ustawia ostatnia wpisane indeksy (jesli zostaną)
            if (tvArtykul.SortColumns.Length > 0 && tvArtykul.SelectedItems.Count > 0)
            {
                ContainerListViewItem item = tvArtykul.SelectedItems[0];

                string text = item.SubItems[tvArtykul.SortColumns[0].Index].Text;
                if (tvArtykul.SortColumns.Length > 1)
                {
                    text = item.SubItems[(int)ArtykColumnOrder.PREFIKS_INDEKS].Text;
                }
                string filtr = edFiltr.Text;
                if (filtr != "")
                {

                    if (text.Length >= filtr.Length)
                    {
                        if (text.Substring(0, filtr.Length).ToLower() != filtr.ToLower())
                            edFiltr.Text = "";
                    }
                    else
                        edFiltr.Text = "";
                }
            }
            UstawPrzyciski();

        }

        /// <summary>
        /// Enter edits the row only when editing is enabled, and Escape clears the search text and
        /// marks the key as handled.
        /// </summary>
        private void tvArtykul_KeyDown(object sender, KeyEventArgs e)
        {
            //jeśli lista nie aktywna, to ustawiamy focus na pole kodu
            if (!lista_aktywna)
            {
                edKod.Focus();
                return;
            }
            //jeśli aktywna to edytujemy
            if (e.KeyCode == Keys.Return)
            {
                if (anEdytuj.Enabled)
                {
                    btEdytuj_Click(null, null);
                }
            }
            if (e.KeyCode == Keys.Escape)
            {
                edFiltr.Text = "";
                e.Handled = true;
            }
        }

        /// <summary>
        /// Takes the stock after subtracting issues as the counted quantity for the selected
        /// article, but only if its row was never changed. The same lock and release rules apply as
        /// in editing.
        /// </summary>
        private void ZaakceptujStan()
        {
            odswiezaj = false;
            try
            {
                ZWRemanent obsRem = new ZWRemanent();

                ContainerListViewItem itemArt = tvArtykul.SelectedItems[0];
                CLArtRem artRem = (CLArtRem)itemArt.Tag;


                //sprawdzenie czy nie edytowane przez kogo innego
                string zablokowal = obsRem.ZablokujArtykulWMigawce(nr_magazynu, artRem.art_id, CLUzytkownik.Uzytkownik.Uzyt_id);
                if (zablokowal != "")
                {
                    Teksty.Uwaga(Teksty.ZwrocTekst(1894) + zablokowal);
                    return;
                }
                try
                {
                    // The refreshed row decides whether acceptance is allowed; the cached row
                    // could be out of date.
                    artRem = new CLArtRem(obsRem.OdswiezArtykulZMigawki(artRem.rs_id), -100000);
                    DodajArtykulDoListy(artRem, itemArt);

                    // A data_zmiany other than DateTime.MinValue means the article was already
                    // counted, so it is left as it is.
                    if (artRem.data_zmiany != DateTime.MinValue)
                    {
                        return;
                    }
                    if (artRem.StanMinusWz < 0)
                    {
                        Teksty.Uwaga("Nie można zaakceptować ujemnego stanu.");
                        return;
                    }

                    //uaktualnienie w baize
                    if (!obsRem.AktualizujArtykulRemanent(artRem.art_id, nr_magazynu, artRem.StanMinusWz, "", CLUzytkownik.Uzytkownik.Uzyt_id, false))
                    {
                        Teksty.Blad(700);
                        return;
                    }

                    artRem.data_zmiany = DateTime.Now;
                    artRem.uzyt = CLUzytkownik.Uzytkownik.Login;

                    //uaktualnienie na kontrolce
                    artRem.stan_stwierdzony = artRem.StanMinusWz;
                }
                finally
                {
                    // Runs on every exit from the inner try. Because a return inside it leaves the
                    // whole method, moving to the next row and refreshing the buttons happen only
                    // after a successful save.
                    obsRem.OdblokujArtykulSnapshot(artRem.rs_id);
                    artRem.zablokowany = false;
                    DodajArtykulDoListy(artRem, itemArt);
                }


                //dalej do następnego indeksu
                if (itemArt.NextVisibleItem != null)
                {
                    tvArtykul.SetItemSelected(itemArt.NextVisibleItem, true, true, true);
                }

                UstawPrzyciski();
            }
            finally
            {
                this.odswiezaj = true;
            }
        }


        #endregion

        /// <summary>
        /// After confirmation and a base-price check, creates the stock-count documents. On success
        /// the article list is emptied.
        /// </summary>
        private void btPrzeksieguj_Click(object sender, EventArgs e)
        {

            this.odswiezaj = false;
            try
            {
                if (Teksty.Pytanie(914) != DialogResult.Yes)
                {
                    return;
                }


                //sprawdzenie ceny bazowej + oraz bazowej -
                if (!CzyCenaBazowaPlusOK(true))
                {
                    return;
                }

                FmProgressMaly fmProgressMaly = new FmProgressMaly();
                fmProgressMaly.Pokaz();
                // A false return means document creation failed; the progress window is closed
                // before the error is shown.
                if (!new ZWRemanent().UtworzDokumentyRemanent(CLUzytkownik.Uzytkownik.Uzyt_id))
                {
                    fmProgressMaly.Zamknij();
                    Teksty.Blad(702);
                    return;
                }
                fmProgressMaly.Zamknij();



                Teksty.Informacja(915);
                tvArtykul.BeginUpdate();
                tvArtykul.Items.Clear();
                tvArtykul.EndUpdate();
                UstawPrzyciski();

            }
            finally
            {
                this.odswiezaj = true;
            }
        }


        /// <summary>
        /// With module parameter "f", clears the article list, refreshes the warehouses and refills
        /// the documents if their tab is showing. The buttons are recomputed in every case.
        /// </summary>
        protected override void UstawParametrModulu()
        {
            if (ParametrModulu.ToString() == "f")
            {
                tvArtykul.BeginUpdate();
                tvArtykul.Items.Clear();
                tvArtykul.EndUpdate();
                OdswiezMagazyny();
                if (tabControl1.SelectedTab == this.pageDok)
                {
                    WypelnijListeDok();
                }


            }
            UstawPrzyciski();
        }




        #region Eksport




        /// <summary>
        /// The partial and commission tabs have their own exports. Every other tab writes a
        /// semicolon-separated CSV of the user's chosen columns, either from the differences rows
        /// on screen or from a database query.
        /// </summary>
        private void btEksport_Click(object sender, EventArgs e)
        {
            if((tabControl1.SelectedTab == this.pageRemCz))
            {
                ExportInvetoryPartial();
                return;
            }
            if((tabControl1.SelectedTab == this.pageRemKom))
            {
                ExportInventoryCommission();
                return;
            }

            Teksty.Informacja("Wyeksportowane zostaną tylko pozycje z migawki, które mają dodatnie stany - LZ");
            List<string> kolLista = new List<string>(new string[]{
                ("NR MAGAZYNU"),
                ("LOKALIZACJA"),
                ("PREFIKS"),
                ("INDEKS"),
                ("NAZWA"),
                ("STAN CALKOWITY"),
                ("STAN CALK - LZ"),
                ("STAN REZ"),
                ("STAN LZ"),
                ("STAN STWIERDZONY"),
                ("ROZNICA"),
                ("UWAGI"),
                ("UZYTKOWNIK")
            });

            FmWyborKolumnEksport form = new FmWyborKolumnEksport(kolLista);
            if (form.ShowDialog() == DialogResult.OK)
            {
                CLExport cle = new CLExport();
                // An empty or null path means the user chose no file, and nothing is written.
                string sciezka = cle.Export_SciezkaCSV("", true);
                if (string.IsNullOrEmpty(sciezka))
                {
                    return;
                }
                //csv ZGODNIE 
                //NRMAG	LOKALIZACJA	PREFIKS	INDEKS	NAZWA	STAN CALKOWITY	STAN CALK - LZ	STAN REZ	STAN LZ	STAN STWIERDZONY	ROZNICA	UWAGI	UZYTKOWNIK
                StreamWriter csv = new StreamWriter(sciezka, false, Encoding.Default);
                string wiersz = "";

                List<string> kolumnyZaznaczone = form.LKolumnChecked;
                foreach (string zazNaglowek in kolumnyZaznaczone)
                {
                    // The header lists the chosen columns in the order the dialog returns them,
                    // and each data row below adds its fields in the fixed order of the checks.
                    wiersz += zazNaglowek + ";";
                }
                // Cuts the trailing ';'; with no column chosen the row stays empty.
                if (wiersz != "")
                    wiersz = wiersz.Substring(0, wiersz.Length - 1);
                csv.WriteLine(wiersz);
                wiersz = "";
                //dodanie wierszy
                ZWRemanent obsRem = new ZWRemanent();



                // A visible differences label means the list holds the differences view from
                // btSnapshot_Click, so rows come from the tree items and not from a query.
                if (lbRoznice.Visible)
                {
                    /*czyli tylko roznice sa zaladowane, trzeba sprawdzic czy mozna cos zaznaczyc czy rbTylkoRozniceCz
                     *rbTylkoNiepoliczoneCz i rbWszystkieCz
                     */
                    foreach (ContainerListViewItem itemTVArt in tvArtykul.Items)
                    {
                        CLArtRem art = itemTVArt.Tag as CLArtRem;
                        if (kolumnyZaznaczone.Contains("NR MAGAZYNU"))
                        {
                            // The form's current warehouse number is written for every row, since
                            // the tree rows do not provide it here.
                            wiersz += nr_magazynu.ToString() + ";";
                        }
                        if (kolumnyZaznaczone.Contains("LOKALIZACJA"))
                        {
                            wiersz += art.lokalizacja + ";";
                        }
                        if (kolumnyZaznaczone.Contains("PREFIKS"))
                        {
                            wiersz += art.prefiks + ";";
                        }
                        if (kolumnyZaznaczone.Contains("INDEKS"))
                        {
                            // The index is written as ="value" so that a spreadsheet keeps it as
                            // text, for example keeping leading zeros.
                            wiersz += "=\"" + art.indeks + "\";";
                        }
                        if (kolumnyZaznaczone.Contains("NAZWA"))
                        {
                            wiersz += art.nazwa + ";";
                        }
                        if (kolumnyZaznaczone.Contains("STAN CALKOWITY"))
                        {
                            wiersz += art.stan_calk.ToString() + ";";
                        }
                        if (kolumnyZaznaczone.Contains("STAN CALK - LZ"))
                        {
                            wiersz += art.StanMinusWz + ";";
                        }
                        if (kolumnyZaznaczone.Contains("STAN REZ"))
                        {
                            wiersz += art.stan_rez.ToString() + ";";
                        }
                        if (kolumnyZaznaczone.Contains("STAN LZ"))
                        {
                            wiersz += art.stan_wz.ToString() + ";";
                        }
                        if (kolumnyZaznaczone.Contains("STAN STWIERDZONY"))
                        {
                            wiersz += art.stan_stwierdzony.ToString() + ";";
                        }
                        if (kolumnyZaznaczone.Contains("ROZNICA"))
                        {
                            wiersz += art.Roznica + ";";
                        }
                        if (kolumnyZaznaczone.Contains("UWAGI"))
                        {
                            wiersz += art.uwagi + ";";
                        }
                        if (kolumnyZaznaczone.Contains("UZYTKOWNIK"))
                        {
                            // In this path the user column is taken from the row object, which
                            // editing fills with the login.
                            wiersz += art.uzyt + ";";
                        }
                        // Each row drops its last ';'; with no column chosen it stays empty.
                        if (wiersz != "")
                            wiersz = wiersz.Substring(0, wiersz.Length - 1);
                        csv.WriteLine(wiersz);
                        wiersz = "";
                    }
                }
                else
                {
                    // Outside the differences view, the export covers the whole snapshot unless an
                    // active filter exists and the user limits it to that filter.
                    string filtrEksportu = "";
                    // DateTime.MinValue stays as the date whenever the filtered range is not used.
                    DateTime dataWykonania = DateTime.MinValue;
                    if (fmFiltrMig.filtr != "")
                    {
                        if (Teksty.Pytanie("Czy wyeksportować tylko zafiltrowany zakres?") == DialogResult.Yes)
                        {
                            filtrEksportu = fmFiltrMig.filtr.ToString();
                            dataWykonania = fmFiltrMig.data_dodania;
                        }
                    }
                    FmProgressMaly fmProgressMaly = new FmProgressMaly();
                    fmProgressMaly.Pokaz();



                    // The filter and date only when the answer above was Yes.
                    DataTable dataTable = obsRem.ZaladujSnapshotEksport(filtrEksportu, dataWykonania, true, ZwrocTryb());


                    // Columns are looked up by name in each returned row, so the query must return
                    // each column that the chosen headers refer to.
                    foreach (DataRow dr in dataTable.Rows)
                    {
                        if (kolumnyZaznaczone.Contains("NR MAGAZYNU"))
                        {
                            wiersz += dr["nr_magazynu"].ToString() + ";";
                        }
                        if (kolumnyZaznaczone.Contains("LOKALIZACJA"))
                        {
                            wiersz += dr["lokalizacja"].ToString() + ";";
                        }
                        if (kolumnyZaznaczone.Contains("PREFIKS"))
                        {
                            wiersz += dr["prefiks"].ToString() + ";";
                        }
                        if (kolumnyZaznaczone.Contains("INDEKS"))
                        {

                            wiersz += "=\"" + dr["indeks"].ToString() + "\";";
                        }
                        if (kolumnyZaznaczone.Contains("NAZWA"))
                        {
                            wiersz += dr["nazwa"].ToString() + ";";
                        }
                        if (kolumnyZaznaczone.Contains("STAN CALKOWITY"))
                        {
                            wiersz += dr["stan_calkowity"].ToString() + ";";
                        }
                        if (kolumnyZaznaczone.Contains("STAN PALETOWY"))
                        {
                            wiersz += dr["stan_paletowy"].ToString() + ";";
                        }
                        if (kolumnyZaznaczone.Contains("STAN CALK - LZ"))
                        {
                            wiersz += dr["stan_min_wz"].ToString() + ";";
                        }
                        if (kolumnyZaznaczone.Contains("STAN REZ"))
                        {
                            wiersz += dr["stan_rezerwacji"].ToString() + ";";
                        }
                        if (kolumnyZaznaczone.Contains("STAN LZ"))
                        {
                            wiersz += dr["stan_wz"].ToString() + ";";
                        }
                        if (kolumnyZaznaczone.Contains("STAN STWIERDZONY"))
                        {
                            wiersz += dr["stan_stwierdzony"].ToString() + ";";
                        }
                        if (kolumnyZaznaczone.Contains("ROZNICA"))
                        {
                            wiersz += dr["roznica"].ToString() + ";";
                        }
                        if (kolumnyZaznaczone.Contains("UWAGI"))
                        {
                            wiersz += dr["uwagi"].ToString() + ";";
                        }
                        if (kolumnyZaznaczone.Contains("UZYTKOWNIK"))
                        {
                            // In this path the user column comes from the nazwisko_imie field, not
                            // from a login.
                            wiersz += dr["nazwisko_imie"].ToString() + ";";
                        }

                        if (wiersz != "")
                            wiersz = wiersz.Substring(0, wiersz.Length - 1);
                        csv.WriteLine(wiersz);

                        wiersz = "";
                    }
                    fmProgressMaly.Zamknij();
                }


                // Closing the writer flushes the buffered rows to the file.
                csv.Close();

            }
        }

        #endregion

        #region Dokumenty
        /// <summary>
        /// Adds the six document columns with fixed widths and alignments, and then sets the value
        /// column's caption through UstawNettoBrutto.
        /// </summary>
        private void UtworzKolumnyDok()
        {
            // The first column's header is message 186, shown without a comment of its own.
            tvDokumenty.Columns.Add(Teksty.ZwrocTekst(186), 170, ContentAlignment.MiddleLeft);

            //numer obcy
            tvDokumenty.Columns.Add(Teksty.ZwrocTekst(360), 170, ContentAlignment.MiddleLeft);


            //data wystawienia
            tvDokumenty.Columns.Add(Teksty.ZwrocTekst(187), 120, ContentAlignment.MiddleCenter);

            //brutto/netto
            tvDokumenty.Columns.Add(Teksty.ZwrocTekst(189), 100, ContentAlignment.MiddleRight);

            //termin platnosci
            tvDokumenty.Columns.Add(Teksty.ZwrocTekst(193), 100, ContentAlignment.MiddleCenter);

            //uwagi
            tvDokumenty.Columns.Add(ProfiResource.Uwagi, 500, ContentAlignment.MiddleLeft);
            UstawNettoBrutto();
        }
        /// <summary>
        /// Switches the value column's caption between gross and net according to the global
        /// NettoBrutto setting. The column is found by DokumentyColumnOrder.WARTOSC, so it must
        /// already exist.
        /// </summary>
        private void UstawNettoBrutto()
        {
            if (CLOgolne.NettoBrutto)
            {
                tvDokumenty.Columns[(int)DokumentyColumnOrder.WARTOSC].Text = Teksty.ZwrocTekst(189); //brutto
            }
            else
            {
                tvDokumenty.Columns[(int)DokumentyColumnOrder.WARTOSC].Text = Teksty.ZwrocTekst(190); //netto
            }
        }

        /// <summary>
        /// Loads data for the newly shown tab and sets the edit action's code. The final lines set
        /// the partial and commission flags and show the locations button only on those two tabs.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == this.pageDok)
            {
                // Leaving the partial page clears the flag here; it is assigned again from the
                // selected tab at the end.
                this._isPartial = false;
                 WypelnijListeDok();
            }
            else if (tabControl1.SelectedTab == this.pageRemCz)//remanent czesciowy
            {
                this._isPartial = true;
                OdswiezMagazyny();

                // A new partial-count page object is built on every visit to the tab. It reads the
                // checkbox, the radio buttons and nr_magazynu as they are at that moment.
                partialInventoryPage = new PartialInventoryPage(
                    new PartialInventoryModel() { ArticklesListView = tvArtykulCz,
                        ArticklesPlusListView = tvArtykulCzPlus,
                        OnlyNotZero = cbTylkoNiezeroweCz.Checked, 
                                                RbDiffrences = rbTylkoRozniceCz, 
                                                RbUnCountable = rbTylkoNiepoliczoneCz, 
                                            Warehouse_ID = nr_magazynu });
                partialInventoryPage.FillListArticlePartial();

            }
            else if (tabControl1.SelectedTab == this.pageRem)//remanent normalny
            {
                this._isPartial = false;
                OdswiezMagazyny();
            }
            else if (tabControl1.SelectedTab == this.pageRemKom)
            {
                OdswiezMagazyny();
            }

            // The normal count tab gets code "RED" and every other tab "REP".
            if (tabControl1.SelectedTab == pageRem)
            {
                anEdytuj.UstawKod("RED");
            }
            else
            {
                anEdytuj.UstawKod("REP");
            }

            UstawPrzyciski();
            // These assignments come after UstawPrzyciski, so they hold the final values whatever
            // the branches above set.
            this._isPartial = tabControl1.SelectedTab == this.pageRemCz;
            this._isCommission = tabControl1.SelectedTab == this.pageRemKom;
            btLokalizacje.Visible = this._isPartial || this._isCommission;
        }
        /// <summary>
        /// Loads the document list of the chosen kind and builds a typed document object from each
        /// '|'-separated record. The first row is selected at the end.
        /// </summary>
        private void WypelnijListeDok()
        {
            //ustawienie kultury
            NumberFormatInfo nfi = null;
            CultureInfo kultura = CultureInfo.InstalledUICulture;
            // A copy of the installed culture's number format with '.' as the decimal separator,
            // so that amounts parse the same on every machine.
            nfi = (NumberFormatInfo)kultura.NumberFormat.Clone();
            nfi.NumberDecimalSeparator = ".";
            DateTimeFormatInfo dfi = (DateTimeFormatInfo)kultura.DateTimeFormat.Clone();
            dfi.ShortDatePattern = "yyyy-MM-dd";

            // "N" is the default kind; choosing rbNiedR switches to "Y", which also selects the
            // document class below.
            string rodzaj = "N";
            if (rbNiedR.Checked)
            {
                rodzaj = "Y";
            }

            ZWRemanent rm = new ZWRemanent();
            FmProgressMaly fmProgress1 = new FmProgressMaly();
            fmProgress1.Pokaz();
            string[] lista = rm.ZaladujPlusyMinusy(rodzaj);
            fmProgress1.Zamknij();


            tvDokumenty.BeginUpdate();
            tvDokumenty.Items.Clear();

            foreach (string doc in lista)
            {
                // Each record carries eleven fields: id, number, related number, date in ticks,
                // net, VAT, print state, remarks, status, edit id and marker.
                string[] pola = doc.Split(new char[] { '|' });
                CLDokumentBase dok = null;
                if (rodzaj == "N")
                {
                    dok = new CLDokumentSp(CLOgolne.AktualnieWybranaFilia);
                }
                else
                {
                    dok = new CLDokumentMag(CLOgolne.AktualnieWybranaFilia);
                }

                dok.DokId = int.Parse(pola[0]);
                dok.Rodzaj = rodzaj;
                dok.Numer = pola[1];
                dok.NrDokPowiazanego = pola[2];
                // The date is stored as a tick count, so it is rebuilt directly with the
                // DateTime(long) constructor.
                dok.DataWystawienia = new DateTime(long.Parse(pola[3]));
                // Commas are replaced by dots before parsing, so "12,50" and "12.50" both give
                // 12.50.
                dok.Netto = decimal.Parse(pola[4].Replace(',', '.'), nfi);
                dok.Vat = decimal.Parse(pola[5].Replace(',', '.'), nfi);
                dok.StanWydrukowania = pola[6];
                dok.Uwagi = pola[7];
                // The rate is fixed at 1 for every document in this list.
                dok.Kurs = 1;
                dok.Status = pola[8];
                dok.EdycjaId = int.Parse(pola[9]);
                dok.Znacznik = int.Parse(pola[10]); //zlec prod nr produkcji

                // Passing null builds a new row instead of updating an existing one.
                ZbudujWierszDok(dok, null);

            }

            tvDokumenty.EndUpdate();
            // After filling, the first visible document is selected.
            tvDokumenty.SetItemSelected(tvDokumenty.FirstVisibleItem, true, true, true);
        }

        #endregion
    }
}
