/*
 * Lists and manages the stock-count documents of a stock-count form, and pages the snapshot
 * article list in a window held in memory. Every document action (create, delete, print, close)
 * ends by redrawing the affected row through ZbudujWierszDok or by reloading the whole list.
 * ZaladujStroneZMigawki fetches rows through ZWRemanent.ZaladujSnapshot and trims the list back to
 * 4 * rozmiar_strony rows after up or down loads. It sets the shared flags czy_ladowac_w_gore and
 * czy_ladowac_w_dol, which ZmianaStrony reads to decide whether another request is worth making.
 * The CSV import sends its rows to ImportujStany and then refreshes that window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Dokumenty;
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne;
using SelroTro.Ogolne.Dto.Magazyn;
using SelroTro.Ogolne.Models.Inventory;
using SelroTro.ObiektyDanych;
using SelroTro.RemanentRynek.PartialInventory;
using SelroTro.ModulBazowy;
using SelroTro.Zwrotnica;

namespace SelroTro.RemanentRynek
{
	public partial class FmRemanentRynek : FmModulBazowy
	{
		/// <summary>
		/// Fills one document row, adding a new empty row when lvi is null. The colour checks run
		/// in sequence, so later ones override earlier ones. For example, status "Z" with EdycjaId
		/// 7 ends blue, and status "S" always ends gray on light gray. Tag is set last so other
		/// handlers can read the document back from the row.
		/// </summary>
		private void ZbudujWierszDok(CLDokumentBase obj, ContainerListViewItem lvi)
		{
			if (lvi == null)
			{
				lvi = tvDokumenty.Items.Add("");
			}
			lvi.SubItems[(int)DokumentyColumnOrder.NUMER_DOK].Text = obj.Numer;
			lvi.SubItems[(int)DokumentyColumnOrder.NUMER_POWIAZANEGO].Text = obj.NrDokPowiazanego;
			lvi.SubItems[(int)DokumentyColumnOrder.DATA].Text = obj.DataWystawienia.ToString();
			lvi.SubItems[(int)DokumentyColumnOrder.WARTOSC].Text = obj.ZwrocWartoscTekstPLN();
			// Only the first element of StanWydrukowania is passed in to build the printed-status
			// text.
			lvi.SubItems[(int)DokumentyColumnOrder.WYDRUKOWANY].Text = CLOgolne.ZwrocStatusWydrukowany(obj.StanWydrukowania[0], Teksty);
			lvi.SubItems[(int)DokumentyColumnOrder.UWAGI].Text = obj.Uwagi;
			if (obj.Status == "Z")
			{
				lvi.ForeColor = Color.Green;
				// Any document with status "Z" reveals the close-stock-count action; nothing in
				// this method hides it again.
				anZamknijRem.Visible = true;
			}

			if (obj.Status == "W")
			{
				lvi.ForeColor = tvDokumenty.ForeColor;
			}

			if (obj.EdycjaId != 0)
			{
				lvi.ForeColor = Color.Blue;
			}

			if (obj.Status == "S")
			{
				lvi.BackColor = Color.LightGray;
				lvi.ForeColor = Color.Gray;
			}

			lvi.Tag = obj;
		}

		/// <summary>
		/// The radio button switches which kind of document is listed, so the list and the buttons
		/// are rebuilt.
		/// </summary>
		private void rbNadwR_CheckedChanged(object sender, EventArgs e)
		{
			WypelnijListeDok();
			UstawPrzyciski();
		}

		/// <summary>
		/// Ctrl+B flips the shared net/gross flag in CLOgolne, and the document list is refilled so
		/// its values are shown in the new mode. Ctrl+R refreshes and Esc closes the form.
		/// </summary>
		private void FmRemanent_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.B && e.Control)
			{
				CLOgolne.NettoBrutto = !CLOgolne.NettoBrutto;
				UstawNettoBrutto();
				WypelnijListeDok();
			}

			if (e.KeyCode == Keys.R && e.Control)
			{
				Odswiez();
			}

			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}

		private void tvDokumenty_DoubleClick(object sender, EventArgs e)
		{
			btEdytuj_Click(null, null);
		}

		private void tvDokumenty_SelectedItemsChanged(object sender, EventArgs e)
		{
			UstawPrzyciski();
		}

		/// <summary>
		/// Refuses to start when SprawdzCzyJestMigawka reports true, and otherwise asks for
		/// confirmation first. On the surplus side an empty "N" document is created in the database
		/// and read back; an id of 0 means creation failed. On the other side an in-memory document
		/// with DokId 0, kind "Y" and status "Z" is built instead. Both paths open the item editor
		/// modally and reload the list afterwards.
		/// </summary>
		private void btNowyDokRem_Click(object sender, EventArgs e)
		{
			ZWRemanent obsRem = new ZWRemanent();
			if (obsRem.SprawdzCzyJestMigawka())
			{
				Teksty.Uwaga(2126);
				return;
			}
			if (Teksty.Pytanie(1918) != DialogResult.Yes)
			{
				return;
			}
			CLDokumentBase dok = null;
			if (rbNadwR.Checked)
			{
				string rodzaj = "N";
				int dok_id = obsRem.UtworzPustyDokRem(rodzaj, 0, CLUzytkownik.Uzytkownik.Uzyt_id);
				if (dok_id == 0)
				{
					Teksty.Blad(702);
					return;
				}
				dok = CLDokumentSp.ZwrocDokumentSp(dok_id);
			}
			else
			{
				dok = new CLDokumentMag(CLOgolne.AktualnieWybranaFilia);
				dok.DokId = 0;
				dok.Rodzaj = "Y";
				dok.Status = "Z";
				dok.KontrId = 0;
				dok.NrWaluty = CLOgolne.WalutaDomyslna;
			}
			FmPozycje fmPozycje = new FmPozycje(dok, FmDokumenty.TrybDokumentow.REMANENT, false, false, true, false);
			fmPozycje.ShowDialog();
			OdswiezDok();
		}

		private void OdswiezDok()
		{
			WypelnijListeDok();
		}

		/// <summary>
		/// Works on the first selected row, so a row must be selected. The delete call depends on
		/// which radio button is checked, and both report failure with message 623.
		/// </summary>
		private void btUsun_Click(object sender, EventArgs e)
		{
			ContainerListViewItem itemDok = tvDokumenty.SelectedItems[0];
			CLDokumentBase dok = (CLDokumentBase)itemDok.Tag;
			ZWSprzedaz obsSprzedaz = new ZWSprzedaz();
			ZWDokument obsDok = new ZWDokument();
			if (rbNadwR.Checked)
			{
				if (!obsDok.SkasujProformePlus(dok.DokId, CLUzytkownik.Uzytkownik.Uzyt_id))
				{
					Teksty.Blad(623);
					return;
				}
			}
			else if (!obsSprzedaz.SkasujMinusR(dok.DokId, CLUzytkownik.Uzytkownik.Uzyt_id))
			{
				Teksty.Blad(623);
				return;
			}
			// After deletion the document is read again by its kind. If it can still be read, its
			// row is redrawn with the new state; if not, the row is removed.
			if (dok.Rodzaj == "N")
			{
				dok = CLDokumentSp.ZwrocDokumentSp(dok.DokId);
			}
			else
			{
				dok = CLDokumentMag.ZwrocDokumentMag(dok.DokId);
			}
			if (dok != null)
			{
				ZbudujWierszDok(dok, itemDok);
			}
			else
			{
				tvDokumenty.Items.Remove(itemDok);
			}
		}

		/// <summary>
		/// Imports counted quantities from a semicolon-separated CSV file whose first line names
		/// the columns. The columns may come in any order and matching ignores case. PREFIKS,
		/// INDEKS and STAN STWIERDZONY are required, and UWAGI is optional.
		/// </summary>
		private void btImpot_Click(object sender, EventArgs e)
		{
			Teksty.Informacja(Teksty.ZwrocTekst(931) + "PREFIKS;INDEKS;STAN STWIERDZONY;[UWAGI]");
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "Pliki CSV (*.csv)|*.csv";
			openFileDialog.RestoreDirectory = true;
			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			StreamReader streamReader = new StreamReader(openFileDialog.FileName);
			string[] pola = streamReader.ReadLine().Split(';');
			int kolStan = -1;
			int kolUwagi = -1;
			int kolPrefiks = -1;
			int kolIndeks = -1;
			for (int i = 0; i < pola.Length; i++)
			{
				if (pola[i].ToUpper() == "STAN STWIERDZONY")
				{
					kolStan = i;
				}
				if (pola[i].ToUpper() == "UWAGI")
				{
					kolUwagi = i;
				}
				if (pola[i].ToUpper() == "PREFIKS")
				{
					kolPrefiks = i;
				}
				if (pola[i].ToUpper() == "INDEKS")
				{
					kolIndeks = i;
				}
			}
			// If any required header is missing, the expected format is shown again and the file
			// is closed without reading any data.
			if (kolStan == -1 || kolPrefiks == -1 || kolIndeks == -1)
			{
				Teksty.Uwaga(Teksty.ZwrocTekst(931) + "PREFIKS;INDEKS;STAN STWIERDZONY;[UWAGI]");
				streamReader.Close();
				return;
			}
			List<string> linie = new List<string>();
			while (!streamReader.EndOfStream)
			{
				// Quotes are stripped before splitting. With the header PREFIKS;INDEKS;STAN
				// STWIERDZONY;UWAGI, the line AB;="123";5;ok becomes "AB|123|5|ok", because the
				// '=' is also removed from the index.
				pola = streamReader.ReadLine().Replace("\"", "").Split(';');
				pola[kolStan].ToDecimal();
				string uwagi = "";
				if (kolUwagi > -1)
				{
					uwagi = pola[kolUwagi];
				}
				linie.Add(pola[kolPrefiks] + "|" + pola[kolIndeks].Replace("=", "") + "|" + pola[kolStan] + "|" + uwagi);
			}
			streamReader.Close();
			// The warehouse id comes from the combo box value and is read before the empty check.
			int sm_id = (int)cbMagazyn.SelectedValue;
			if (linie.Count <= 0)
			{
				return;
			}
			string[] bledy = new ZWRemanent().ImportujStany(linie.ToArray(), CLUzytkownik.Uzytkownik.Uzyt_id, sm_id);
			if (bledy.Length != 0)
			{
				// Rejected lines are written to ImportRemanentBledy.csv in the current working
				// directory, replacing any earlier file of that name.
				StreamWriter streamWriter = new StreamWriter("ImportRemanentBledy.csv", append: false);
				foreach (string linia in bledy)
				{
					streamWriter.WriteLine(linia);
				}
				streamWriter.Close();
				Teksty.Uwaga("Nie wszystkie pozycje zostały zaimportowane.");
			}
			// The snapshot window is refreshed so the imported quantities become visible.
			ZaladujStroneZMigawki(ZapytanieStrona.ODSWIEZ, "");
		}

		/// <summary>
		/// Closes the whole stock count in three ordered steps, advancing the progress form once
		/// before each: completing REG entries, creating the PlusR document, and closing the MinR
		/// document. The first step that fails closes the progress form, shows error 702 and skips
		/// the remaining steps.
		/// </summary>
		private void ZamknijRemanent(bool komis, ref FmProgress prog)
		{
			ZWRemanent obsRem = new ZWRemanent();
			prog.Pokaz();
			prog.ZmienTekst("Uzupełnianie regeneracji.");
			prog.Krok();
			if (!obsRem.UzupelnijREGNaRemanencie(CLUzytkownik.Uzytkownik.Uzyt_id, new string[0]))
			{
				prog.Zamknij();
				Teksty.Blad(702);
				return;
			}
			prog.ZmienTekst("Zamykanie dokumentu PlusR.");
			prog.Krok();
			if (!obsRem.UtworzPzKRem(0, "", CLUzytkownik.Uzytkownik.Uzyt_id))
			{
				prog.Zamknij();
				Teksty.Blad(702);
				return;
			}
			prog.ZmienTekst("Zamykanie dokumentu MinR.");
			prog.Krok();
			if (obsRem.ZamknijMinusRem(0, CLUzytkownik.Uzytkownik.Uzyt_id, komis) == -1)
			{
				prog.Zamknij();
				Teksty.Blad(702);
			}
			else
			{
				prog.Krok();
				prog.Zamknij();
			}
		}

		/// <summary>
		/// Asks for confirmation, then closes the selected document. A null commission check just
		/// closes the progress form. True shows message 2231 and closes nothing. False proceeds, so
		/// the komis value passed on in that branch is always false.
		/// </summary>
		private void cmiZamknijDok_Click(object sender, EventArgs e)
		{
			if (Teksty.Pytanie(936) != DialogResult.Yes)
			{
				return;
			}
			ContainerListViewItem itemDok = tvDokumenty.SelectedItems[0];
			CLDokumentBase dok = (CLDokumentBase)itemDok.Tag;
			ZWRemanent obsRem = new ZWRemanent();
			FmProgressMaly fmProgressMaly = new FmProgressMaly();
			fmProgressMaly.Pokaz();
			bool? remanentKomisu = obsRem.SprawdzCzyRemanentKomisu(nr_magazynu);
			if (remanentKomisu.HasValue)
			{
				if (remanentKomisu.Value)
				{
					fmProgressMaly.Zamknij();
					Teksty.Informacja(2231);
				}
				else
				{
					// Documents with Znacznik 16384 go through the partial-inventory close as a
					// one-element list; all other documents take the standard close.
					if (dok.Znacznik == 16384)
					{
						GenerateParitalInventoryDocumentOnly(new List<UnclosedPartialInventoryDocuments>
						{
							new UnclosedPartialInventoryDocuments
							{
								DocumentId = dok.DokId,
								DocumentName = dok.Numer
							}
						});
					}
					else
					{
						GenerateStandardDocInventory(obsRem, dok, ref fmProgressMaly, remanentKomisu.Value);
					}
					fmProgressMaly.Zamknij();
					// The row is redrawn only while the documents tab is selected. The document is
					// re-read as the kind matching the current radio button.
					if (tabControl1.SelectedTab == pageDok)
					{
						dok = (rbNadwR.Checked ? CLDokumentSp.ZwrocDokumentSp(dok.DokId) : CLDokumentMag.ZwrocDokumentMag(dok.DokId));
						ZbudujWierszDok(dok, itemDok);
					}
				}
			}
			else
			{
				fmProgressMaly.Zamknij();
			}
		}

		/// <summary>
		/// Does nothing for a null or empty list. For each document a DTO is built from the current
		/// user, branch and summary option, with CommissionInventory always false. The document
		/// type comes from the name prefix: "Plus" becomes Plus and also carries the computer name
		/// as Station, "MinR" becomes Minus, and any other name is skipped.
		/// </summary>
		private void GenerateParitalInventoryDocumentOnly(List<UnclosedPartialInventoryDocuments> upid)
		{
			if (upid == null || !upid.Any())
			{
				return;
			}
			foreach (UnclosedPartialInventoryDocuments dokument in upid)
			{
				ClosePartialInventoryDTO closePartialInventoryDTO = new ClosePartialInventoryDTO
				{
					DocumentId = dokument.DocumentId,
					DocumentName = dokument.DocumentName,
					UserId = CLUzytkownik.Uzytkownik.Uzyt_id,
					CommissionInventory = false,
					BranchId = CLOgolne.AktualnieWybranaFilia,
					SummaryOption = (int)CLOgolne.SposobPodsumowania
				};
				if (dokument.DocumentName.StartsWith("Plus"))
				{
					closePartialInventoryDTO.Station = CLOgolne.NazwaKomputera;
					closePartialInventoryDTO.DocumentType = GenerateDocumentType.Plus;
					GenerateDocumentsForPartialInventory(closePartialInventoryDTO);
				}
				else if (dokument.DocumentName.StartsWith("MinR"))
				{
					closePartialInventoryDTO.DocumentType = GenerateDocumentType.Minus;
					GenerateDocumentsForPartialInventory(closePartialInventoryDTO);
				}
			}
		}

		/// <summary>
		/// Closes a single document: on the surplus side by creating its PzK by id and number,
		/// otherwise by closing its minus document, where -1 signals failure. On failure the
		/// progress form is closed here and error 702 is shown.
		/// </summary>
		private void GenerateStandardDocInventory(ZWRemanent zwr, CLDokumentBase obj, ref FmProgressMaly prog, bool remanentKomisu)
		{
			if (rbNadwR.Checked)
			{
				if (!zwr.UtworzPzKRem(obj.DokId, obj.Numer, CLUzytkownik.Uzytkownik.Uzyt_id))
				{
					prog.Zamknij();
					Teksty.Blad(702);
				}
			}
			else if (zwr.ZamknijMinusRem(obj.DokId, CLUzytkownik.Uzytkownik.Uzyt_id, remanentKomisu) == -1)
			{
				prog.Zamknij();
				Teksty.Blad(702);
			}
		}

		private void GenerateDocumentsForPartialInventory(ClosePartialInventoryDTO dto)
		{
			new ZWRemanent().ClosePartialInventory(dto);
		}

		/// <summary>
		/// After printing, the row is redrawn so its printed-status column reflects the new state.
		/// </summary>
		private void btWydruk_Click(object sender, EventArgs e)
		{
			ContainerListViewItem itemDok = tvDokumenty.SelectedItems[0];
			CLDokumentBase dok = (CLDokumentBase)itemDok.Tag;
			dok.WydrukujDokument(true, false);
			ZbudujWierszDok(dok, itemDok);
		}

		/// <summary>
		/// The progress form is shown around CzyCenaBazowaPlusOK. Because that check returns true,
		/// the summary always opens. The partial stock-count tab gets a freshly created page object
		/// and its summary window. The commission tab passes tvArtykulKomis with true, and any
		/// other tab passes tvArtykul with false.
		/// </summary>
		private void btPodsumuj_Click(object sender, EventArgs e)
		{
			FmProgressMaly fmProgressMaly = new FmProgressMaly();
			fmProgressMaly.Pokaz();
			if (!CzyCenaBazowaPlusOK(snap_plus: true))
			{
				fmProgressMaly.Zamknij();
				return;
			}
			fmProgressMaly.Zamknij();
			if (tabControl1.SelectedTab == pageRemCz)
			{
				partialInventoryPage = CreateObjectPartialInvetoryPage();
				partialInventoryPage.ShowSummaryWindow();
			}
			else if (tabControl1.SelectedTab == pageRemKom)
			{
				new FmPodsumWybor(nr_magazynu, tvArtykulKomis, true).ShowDialog();
			}
			else
			{
				new FmPodsumWybor(nr_magazynu, tvArtykul, false).ShowDialog();
			}
		}

		private bool CzyCenaBazowaPlusOK(bool snap_plus)
		{
			return true;
		}

		/// <summary>
		/// Enter behaves like the edit button, but only while the edit action is enabled.
		/// </summary>
		private void tvDokumenty_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return && anEdytuj.Enabled)
			{
				btEdytuj_Click(null, null);
			}
		}

		/// <summary>
		/// Copies the value column of the first selected row with spaces removed; for example "1
		/// 234,56" becomes "1234,56".
		/// </summary>
		private void cmiKopiujNetto_Click(object sender, EventArgs e)
		{
			if (tvDokumenty.SelectedItems.Count > 0)
			{
				Clipboard.SetText(tvDokumenty.SelectedItems[0].SubItems[(int)DokumentyColumnOrder.WARTOSC].Text.Replace(" ", ""));
			}
		}

		private void cmiOdswiez_Click(object sender, EventArgs e)
		{
		}

		private void btSkanowanie_Click(object sender, EventArgs e)
		{
			if (!panSkan.Visible)
			{
				PokazPanelSkan();
			}
			else
			{
				UkryjPanelSkan();
			}
		}

		/// <summary>
		/// lista_aktywna is always the opposite of the scan panel's visibility, and focus moves to
		/// the control that now takes input.
		/// </summary>
		private void UkryjPanelSkan()
		{
			btSkanowanie.Checked = false;
			panSkan.Visible = false;
			lista_aktywna = true;
			tvArtykul.Focus();
		}

		private void PokazPanelSkan()
		{
			btSkanowanie.Checked = true;
			panSkan.Visible = true;
			lista_aktywna = false;
			edKod.Focus();
		}

		private void btZerowanie_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Does nothing unless the article list is in paging mode. The sort key and filter mode are
		/// read once and passed to every snapshot query.
		/// </summary>
		private void ZaladujStroneZMigawki(ZapytanieStrona strona, string filtr = "")
		{
			if (!tvArtykul.Stronicowanie)
			{
				return;
			}
			ZWRemanent obsRem = new ZWRemanent();
			string[] wiersze = null;
			int tryb = ZwrocTryb();
			bool nieNiezerowe = cbTylkoNiezerowe.Checked;
			string sortKolumna = ZwrocPosortowanaKolumne();
			// The boundary value is read from the first sort column. PREFIKS is redirected to the
			// combined PREFIKS_INDEKS column so the boundary matches the prefiks_indeks_rem sort
			// key.
			int index = tvArtykul.SortColumns[0].Index;
			if (index == (int)ArtykColumnOrder.PREFIKS)
			{
				index = (int)ArtykColumnOrder.PREFIKS_INDEKS;
			}
			// FIRST asks for up to four pages with no boundary. With rozmiar_strony 50, 200 rows
			// are requested. If 130 come back, the whole result fits, so both load flags are
			// turned off; a full 200 leaves only downward loading on.
			if (strona == ZapytanieStrona.STRONA_FIRST)
			{
				wiersze = obsRem.ZaladujSnapshot(sortKolumna, "", 0, rozmiar_strony * 4, nr_magazynu, false, tryb, fmFiltrMig.filtr, fmFiltrMig.data_dodania, nieNiezerowe, true, filtr, out var stanyRez);
				if (wiersze.Length != 0)
				{
					tvArtykul.BeginUpdate();
					tvArtykul.Items.Clear();
					int i = 0;
					foreach (string wiersz in wiersze)
					{
						DodajArtykulDoListy(new CLArtRem(wiersz, stanyRez[i]), null, false, true);
						i++;
					}
					tvArtykul.EndUpdate();
					tvArtykul.SetItemSelected(tvArtykul.FirstVisibleItem, true, true, true);
					tvArtykul.MoveSelectionTop();
					if (tvArtykul.Items.Count < 4 * rozmiar_strony)
					{
						czy_ladowac_w_gore = false;
						czy_ladowac_w_dol = false;
					}
					else
					{
						czy_ladowac_w_gore = false;
						czy_ladowac_w_dol = true;
					}
					byl_klawisz = false;
				}
				else
				{
					tvArtykul.BeginUpdate();
					tvArtykul.Items.Clear();
					tvArtykul.EndUpdate();
				}
			}
			// LAST mirrors FIRST from the other end: a short result turns both flags off, and a
			// full one allows only upward loading. The filter box is cleared.
			if (strona == ZapytanieStrona.STRONA_LAST)
			{
				wiersze = obsRem.ZaladujSnapshot(sortKolumna, "", 0, rozmiar_strony * 4, nr_magazynu, true, tryb, fmFiltrMig.filtr, fmFiltrMig.data_dodania, nieNiezerowe, false, filtr, out var stanyRez);
				tvArtykul.BeginUpdate();
				tvArtykul.Items.Clear();
				int i = 0;
				foreach (string wiersz in wiersze)
				{
					DodajArtykulDoListy(new CLArtRem(wiersz, stanyRez[i]), null, false, false);
					i++;
				}
				tvArtykul.EndUpdate();
				// An empty result has no last row to select.
				tvArtykul.LastVisibleItem?.ZaznaczItem();
				tvArtykul.MoveSelectionBottom();
				if (tvArtykul.Items.Count < 4 * rozmiar_strony)
				{
					czy_ladowac_w_gore = false;
					czy_ladowac_w_dol = false;
				}
				else
				{
					czy_ladowac_w_gore = true;
					czy_ladowac_w_dol = false;
				}
				edFiltr.Text = "";
			}
			// The boundary is the last visible row's sort-column text together with its rs_id. For
			// the two date columns the stored date's tick count is used instead of the displayed
			// text.
			if (strona == ZapytanieStrona.STRONA_DOWN)
			{
				ContainerListViewItem lastVisibleItem = tvArtykul.LastVisibleItem;
				CLArtRem artRem = tvArtykul.LastVisibleItem.Tag as CLArtRem;
				string granica = lastVisibleItem.SubItems[index].Text;
				if (index == (int)ArtykColumnOrder.DATA_WPISU)
				{
					granica = artRem.data_wpisu.Ticks.ToString();
				}
				if (index == (int)ArtykColumnOrder.DATA_ZMIANY)
				{
					granica = artRem.data_zmiany.Ticks.ToString();
				}
				wiersze = obsRem.ZaladujSnapshot(sortKolumna, granica, artRem.rs_id, rozmiar_strony, nr_magazynu, false, tryb, fmFiltrMig.filtr, fmFiltrMig.data_dodania, nieNiezerowe, true, filtr, out var stanyRez);
				if (wiersze.Length != 0)
				{
					tvArtykul.BeginUpdate();
					int i = 0;
					foreach (string wiersz in wiersze)
					{
						DodajArtykulDoListy(new CLArtRem(wiersz, stanyRez[i]), null, false, true);
						i++;
					}
					// Keeps the window at four pages by dropping the surplus from the top. For
					// example, 200 rows plus 50 gives 250, so rows 0 to 49 are removed. An empty
					// result turns downward loading off.
					if (tvArtykul.Items.Count > 4 * rozmiar_strony)
					{
						IList<ContainerListViewItem> doUsuniecia = new List<ContainerListViewItem>();
						for (int j = 0; j < tvArtykul.Items.Count - 4 * rozmiar_strony; j++)
						{
							doUsuniecia.Add(tvArtykul.Items[j]);
						}
						tvArtykul.Items.RemoveRange(doUsuniecia);
					}
					tvArtykul.EndUpdate();
					czy_ladowac_w_dol = true;
				}
				else
				{
					czy_ladowac_w_dol = false;
				}
				czy_ladowac_w_gore = true;
			}
			// Mirror of the downward load, starting from the first visible row and trimming the
			// surplus from the bottom. For example, 250 rows lose indices 200 to 249. An empty
			// result turns upward loading off.
			if (strona == ZapytanieStrona.STRONA_UP)
			{
				ContainerListViewItem firstVisibleItem = tvArtykul.FirstVisibleItem;
				CLArtRem artRem = tvArtykul.FirstVisibleItem.Tag as CLArtRem;
				string granica = firstVisibleItem.SubItems[index].Text;
				if (index == (int)ArtykColumnOrder.DATA_WPISU)
				{
					granica = artRem.data_wpisu.Ticks.ToString();
				}
				if (index == (int)ArtykColumnOrder.DATA_ZMIANY)
				{
					granica = artRem.data_zmiany.Ticks.ToString();
				}
				wiersze = obsRem.ZaladujSnapshot(sortKolumna, granica, artRem.rs_id, rozmiar_strony, nr_magazynu, false, tryb, fmFiltrMig.filtr, fmFiltrMig.data_dodania, nieNiezerowe, false, filtr, out var stanyRez);
				if (wiersze.Length != 0)
				{
					tvArtykul.BeginUpdate();
					int i = 0;
					foreach (string wiersz in wiersze)
					{
						DodajArtykulDoListy(new CLArtRem(wiersz, stanyRez[i]), null, false, false);
						i++;
					}
					if (tvArtykul.Items.Count > 4 * rozmiar_strony)
					{
						IList<ContainerListViewItem> doUsuniecia = new List<ContainerListViewItem>();
						for (int k = 4 * rozmiar_strony; k < tvArtykul.Items.Count; k++)
						{
							doUsuniecia.Add(tvArtykul.Items[k]);
						}
						tvArtykul.Items.RemoveRange(doUsuniecia);
					}
					tvArtykul.EndUpdate();
					czy_ladowac_w_gore = true;
				}
				else
				{
					czy_ladowac_w_gore = false;
				}
				czy_ladowac_w_dol = true;
			}
			// Jumps to the text typed in the filter, loading one page from that position. If fewer
			// than a page of rows come back, the page above is also loaded and the typed text is
			// located again. A miss leaves the list unchanged and turns the filter text red.
			if (strona == ZapytanieStrona.KLAWISZ)
			{
				wiersze = obsRem.ZaladujSnapshot(sortKolumna, "", 0, rozmiar_strony, nr_magazynu, false, tryb, fmFiltrMig.filtr, fmFiltrMig.data_dodania, nieNiezerowe, true, filtr, out var stanyRez);
				if (wiersze.Length != 0)
				{
					tvArtykul.BeginUpdate();
					tvArtykul.Items.Clear();
					int i = 0;
					foreach (string wiersz in wiersze)
					{
						DodajArtykulDoListy(new CLArtRem(wiersz, stanyRez[i]), null, false, true);
						i++;
					}
					tvArtykul.EndUpdate();
					tvArtykul.FirstVisibleItem.ZaznaczItem();
					if (tvArtykul.Items.Count < rozmiar_strony)
					{
						ZaladujStroneZMigawki(ZapytanieStrona.STRONA_UP, "");
						tvArtykul.LocateSorted(filtr, true, true);
					}
					edFiltr.ForeColor = SystemColors.WindowText;
					czy_ladowac_w_dol = true;
					czy_ladowac_w_gore = true;
					byl_klawisz = true;
				}
				else
				{
					edFiltr.ForeColor = Color.Red;
				}
			}
			// In mode 1, four pages are reloaded starting at the first visible row. The selected
			// row's rs_id and the scroll position are restored when that row is still present;
			// otherwise the first row is selected. Other modes restart from the first page.
			if (strona == ZapytanieStrona.ODSWIEZ)
			{
				if (tryb == 1)
				{
					if (tvArtykul.Items.Count == 0)
					{
						return;
					}
					ContainerListViewItem firstVisibleItem = tvArtykul.FirstVisibleItem;
					CLArtRem artRem = firstVisibleItem.Tag as CLArtRem;
					string granica = firstVisibleItem.SubItems[index].Text;
					if (index == (int)ArtykColumnOrder.DATA_WPISU)
					{
						granica = artRem.data_wpisu.Ticks.ToString();
					}
					if (index == (int)ArtykColumnOrder.DATA_ZMIANY)
					{
						granica = artRem.data_zmiany.Ticks.ToString();
					}
					int rs_id = (tvArtykul.SelectedItems[0].Tag as CLArtRem).rs_id;
					int vScrollBarValue = tvArtykul.VScrollBarValue;
					wiersze = obsRem.ZaladujSnapshot(sortKolumna, granica, artRem.rs_id, 4 * rozmiar_strony, nr_magazynu, false, tryb, fmFiltrMig.filtr, fmFiltrMig.data_dodania, nieNiezerowe, true, null, out var stanyRez);
					tvArtykul.BeginUpdate();
					tvArtykul.Items.Clear();
					if (wiersze.Length != 0)
					{
						int i = 0;
						ContainerListViewItem zaznaczony = null;
						foreach (string wiersz in wiersze)
						{
							CLArtRem wczytany = new CLArtRem(wiersz, stanyRez[i]);
							ContainerListViewItem lvi = DodajArtykulDoListy(wczytany, null, false, true);
							i++;
							if (wczytany.rs_id == rs_id)
							{
								zaznaczony = lvi;
							}
						}
						if (zaznaczony != null)
						{
							zaznaczony.ZaznaczItem();
							tvArtykul.VScrollBarValue = vScrollBarValue;
						}
						else
						{
							tvArtykul.FirstVisibleItem.ZaznaczItem();
						}
					}
					tvArtykul.EndUpdate();
				}
				else
				{
					ZaladujStroneZMigawki(ZapytanieStrona.STRONA_FIRST, "");
				}
			}
			// Focus is moved to the list only when this form is the active one.
			if (Form.ActiveForm == this)
			{
				tvArtykul.Focus();
			}
		}

		/// <summary>
		/// Mode 1 means all rows, 2 means differences only and 3 means uncounted only; if both
		/// radio buttons read as checked, 3 wins.
		/// </summary>
		private int ZwrocTryb()
		{
			int result = 1;
			if (rbTylkoRoznice.Checked)
			{
				result = 2;
			}
			if (rbTylkoNiepoliczone.Checked)
			{
				result = 3;
			}
			return result;
		}

		/// <summary>
		/// Only the three prefix/index/name keys produce a value; any other key yields an empty
		/// string.
		/// </summary>
		private string ZwrocWartSort(string pole, CLArtRem obj)
		{
			string result = "";
			switch (pole)
			{
			case "prefiks_indeks_rem":
				result = obj.prefiks + obj.indeks;
				break;
			case "indeks_rem":
				result = obj.indeks;
				break;
			case "nazwa_rem":
				result = obj.nazwa;
				break;
			}
			return result;
		}

		/// <summary>
		/// Maps the first sort column to the column name or expression the snapshot query sorts by.
		/// It falls back to prefiks_indeks_rem when nothing is sorted or the column has no mapping.
		/// </summary>
		private string ZwrocPosortowanaKolumne()
		{
			string result = "prefiks_indeks_rem";
			if (tvArtykul.SortColumns.Length != 0)
			{
				switch (tvArtykul.SortColumns[0].Index)
				{
				case (int)ArtykColumnOrder.PREFIKS:
					result = "prefiks_indeks_rem";
					break;
				case (int)ArtykColumnOrder.INDEKS:
					result = "indeks_rem";
					break;
				case (int)ArtykColumnOrder.NAZWA:
					result = "nazwa_rem";
					break;
				case (int)ArtykColumnOrder.LOKALIZACJA:
					result = "strefa_rem";
					break;
				case (int)ArtykColumnOrder.DATA_WPISU:
					result = "data_wpisu";
					break;
				case (int)ArtykColumnOrder.DATA_ZMIANY:
					result = "data_zmiany";
					break;
				case (int)ArtykColumnOrder.UZYTKOWNIK:
					result = "login_rem";
					break;
				case (int)ArtykColumnOrder.STAN_CALKOWITY:
					result = "stan_calkowity";
					break;
				case (int)ArtykColumnOrder.STAN_STWIERDZONY:
					result = "stan_stwierdzony";
					break;
				case (int)ArtykColumnOrder.STAN_MINUS_WZ:
					result = "stan_calkowity - stan_wz";
					break;
				case (int)ArtykColumnOrder.STAN_WZ:
					result = "stan_wz";
					break;
				case (int)ArtykColumnOrder.STAN_REZ:
					result = "stan_rezerwacji";
					break;
				case (int)ArtykColumnOrder.REGAL:
					result = "regal_rem";
					break;
				case (int)ArtykColumnOrder.ROZNICA:
					result = "roznica";
					break;
				case (int)ArtykColumnOrder.UWAGI:
					result = "uwagi";
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Home and End jump to the ends; PageDown/Down and PageUp/Up ask for the next window in
		/// that direction.
		/// </summary>
		private void tvArtykul_ZmianaStrony(object sender, StronaEventArgs e)
		{
			if (e.Klawisz == Keys.Home)
			{
				ZmianaStrony(ZapytanieStrona.STRONA_FIRST);
			}
			if (e.Klawisz == Keys.End)
			{
				ZmianaStrony(ZapytanieStrona.STRONA_LAST);
			}
			if (e.Klawisz == Keys.Next || e.Klawisz == Keys.Down)
			{
				ZmianaStrony(ZapytanieStrona.STRONA_DOWN);
			}
			if (e.Klawisz == Keys.Prior || e.Klawisz == Keys.Up)
			{
				ZmianaStrony(ZapytanieStrona.STRONA_UP);
			}
		}

		/// <summary>
		/// FIRST and LAST always reload. DOWN and UP run only while their flags allow, so reaching
		/// an end stops further queries in that direction.
		/// </summary>
		private void ZmianaStrony(ZapytanieStrona strona)
		{
			if (strona == ZapytanieStrona.STRONA_FIRST || strona == ZapytanieStrona.STRONA_LAST)
			{
				ZaladujStroneZMigawki(strona, "");
				return;
			}
			if (strona == ZapytanieStrona.STRONA_DOWN && czy_ladowac_w_dol)
			{
				ZaladujStroneZMigawki(ZapytanieStrona.STRONA_DOWN, "");
			}
			if (strona == ZapytanieStrona.STRONA_UP && czy_ladowac_w_gore)
			{
				ZaladujStroneZMigawki(ZapytanieStrona.STRONA_UP, "");
			}
		}

		/// <summary>
		/// Changing the warehouse re-enables both directions, stores the selected key as
		/// nr_magazynu and starts again from the first page.
		/// </summary>
		private void cbMagazyn_SelectedIndexChanged(object sender, EventArgs e)
		{
			czy_ladowac_w_gore = true;
			czy_ladowac_w_dol = true;
			byl_klawisz = false;
			nr_magazynu = ((KeyValuePair<int, string>)cbMagazyn.SelectedItem).Key;
			ZmianaStrony(ZapytanieStrona.STRONA_FIRST);
			UstawPrzyciski();
		}
	}
}
