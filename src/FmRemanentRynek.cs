/*
 * Sets up the window for counting warehouse stock in a branch, and shows counted against recorded
 * stock on the main count list. The parameterless constructor sets only the module's name, code
 * and icon. The constructor that takes an argument also creates the controls and fills in their
 * texts. It then wraps toolbar buttons and menu items in CLAkcja actions, builds the column
 * layouts of the count lists, and sets their paging and sorting. After that it removes tabs the
 * user or branch cannot use and starts the refresh timer. DodajArtykulDoListy writes one CLArtRem
 * into a row of tvArtykul and picks the row's colours from its quantities and dates. Every column
 * is reached through an enum index, so each enum has to match the order in which its columns are
 * added.
 */
using SelroTro.Komponenty.TreeList;
using SelroTro.ModulBazowy;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.RemanentRynek.CommissionInventory;
using SelroTro.RemanentRynek.PartialInventory;
using SelroTro.RemanentRynek.PartialInventory.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelroTro.RemanentRynek
{
    public partial class FmRemanentRynek : FmModulBazowy
    {
        /// <summary>
        /// Fills in the module metadata (name, description, version, type, code "RED" and icon).
        /// Both constructors call it, so it must not touch any control created by
        /// InitializeComponent.
        /// </summary>
        private void KonstruktorModulu()
        {
            // Name and description come from the same text-table entry.
            this.Nazwa = Teksty.ZwrocTekst(895);
            this.Opis = Teksty.ZwrocTekst(895);
            this.Wersja = "1.0";
            this.Instalacja = true;
            this.TypModulu = "Menu";
            this.Kod = "RED";

            //Atrybut okienka
            this.Ikona = this.ListaIkon["Remanent"];

        }

        /// <summary>
        /// The argument is ignored. Its presence only selects the full build through Konstruktor,
        /// which creates the controls and loads the data.
        /// </summary>
        public FmRemanentRynek(object par)
        {
            Konstruktor();
        }

        /// <summary>
        /// Sets only the module metadata and never calls InitializeComponent, so the control fields
        /// stay unassigned in an instance made this way.
        /// </summary>
        public FmRemanentRynek()
        {
            KonstruktorModulu();
        }
        #region Zmienne prywatne
        private bool byl_klawisz, AscendingDescending;
        private bool _isPartial = false;
        private bool _isCommission = false;

        //Inicjalizacja obiektów do akcji
        SelroTro.ObiektyDanych.CLAkcja anArtykuly,
        anSnapshot, anUsunSnapshot, anEdytuj, anPrzeksieguj, anEksport,
        anNowyDokRem, anUsunDokRem, anImport, anZamknijRem, anZamknijPlusMinus, anDrukuj, 
        anNadwR, anNiedR, anPodsumuj, anZakonczLiczenie, anZerowanie, anSkanowanie, 
        anBlokada, 
        anRaportStanow,
        anOdswiez, anFiltrujMig, anImportPlusMin,
        anPrzeniesRZ;

        /// <summary>
        /// Created once in Konstruktor and kept for the form's whole life.
        /// </summary>
        private FmFiltrMigawka fmFiltrMig;
        /// <summary>
        /// Created in Konstruktor through its object-argument constructor. Its Tag is set to the
        /// "Artykuly" entry of CLModuly.ListaModulow, and Wybor_Enter is switched on.
        /// </summary>
        private SelroTro.Artykuly.FmArtykuly fmArtykuly;
        /// <summary>
        /// Starts as null and is not assigned anywhere in this file.
        /// </summary>
        private PartialInventoryPage partialInventoryPage = null;

        #endregion

        #region Kontrolki
        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip1;
        private Button btZamknij;
        private ToolStripButton btSnapshot;
        private ToolStripButton btUsunSnapshot;
        private ToolStripButton btArtykuly;
        private ToolStripButton btEdytuj;
        private ContextMenuStrip cmArt;
        private SplitContainer splitZamienniki;
        private ToolStrip toolStrip2;
        private SplitContainer splitArtykulyZamienniki;
        private ToolStripMenuItem cmiEdytuj;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btPrzeksieguj;
        private ToolStripButton btEksport;
        private ToolStripSeparator toolStripSeparator4;
        private TabControl tabControl1;
        private TabPage pageRem;
        private ContainerListView tvArtykul;
        private ContainerListView tvArtykulCz;
        private ContainerListView tvArtykulCzPlus;
        private TabPage pageDok;
        private FilterTextBox filterTextBox2;
        private ContainerListView tvDokumenty;
        private RadioButton rbNiedR;
        private RadioButton rbNadwR;
        private ToolStripButton btNowyDokRem;
        private ToolStripButton btUsun;
        private ToolStripButton btImpot;
        private ContextMenuStrip cmDok;
        private ToolStripMenuItem cmiZamknijDok;
        private Label lbMagazynOpis;
        private Label lbMagazynOpisCz;
        private ToolStripButton btDrukuj;
        private ToolStripButton btPodsumuj;
        private ToolStripMenuItem cmiKopiujNetto;
        private ToolStripButton btSkanowanie;
        private ToolStripButton btZerowanie;
        private ComboBox cbMagazyn;
        private ComboBox cbMagazynCz;
        private TextBox edFiltr;
        private TextBox edFiltrCz;
        private ToolStripMenuItem cmiKopiujIndeks;
        private ToolStripMenuItem cmiKopiujIndeksCz;
        private Label lbOdswiez;
        private Panel panArt;
        private Panel panSkan;
        private Button btSkanArtykul;
        private Button btWyczyscSkan;
        private Button btZatwierdzSkan;
        private Label label1;
        private NumericUpDown edIloscSkan;
        private TextBox edKod;
        private ToolStripMenuItem cmiSkany;
        private ToolStripMenuItem cmiSkanyCz;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem cmiOdblokuj;
        private ToolStripMenuItem cmiOdblokujCz;
        private Label lbRoznice;
        private Label lbRozniceCz;
        private FilterTextBox ftbArtykul;
        private FilterTextBox ftbArtykulCz;
        private RadioButton rbTylkoNiepoliczone;
        private RadioButton rbTylkoNiepoliczoneCz;
        private RadioButton rbTylkoRoznice;
        private RadioButton rbTylkoRozniceCz;
        private RadioButton rbWszystkie;
        private RadioButton rbWszystkieCz;
        private ToolStripButton btFiltr;
        private Label lbFiltr;
        private Label lbFiltrCz;
        private Timer timOdswiez;
        private CheckBox cbTylkoNiezerowe;
        private CheckBox cbTylkoNiezeroweCz;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btOdswiez;
        private ToolStripButton btSzczegoly;
        private Timer timKlawisz;
        private ToolStripButton btImportPlusMinus;
        private ToolStripButton btPrzeniesRZ;
        private ToolStripMenuItem edytujArtykułToolStripMenuItem;
        private ToolStripButton btZamknijRem;
        private TabPage pageRemCz;
        private Panel panArtCz;
        private Button btLokalizacje;
        private ContextMenuStrip cmArtCz;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem tsbRaport;
        private ToolStripMenuItem tsbRaportKonfiguracja;
        private TabPage pageRemKom;
        private Panel panArtKomis;
        private Label label2;
        private CheckBox cbTylkoNiezeroweKomis;
        private RadioButton rbTylkoNiepoliczoneKomis;
        private RadioButton rbTylkoRozniceKomis;
        private TextBox edFiltrKomis;
        private RadioButton rbWszystkieKomis;
        private FilterTextBox filterTextBox1;
        private Label label3;
        private ComboBox cbMagazynKomis;
        private Panel panel1;
        private ContainerListView tvArtykulKomis;
        #endregion

        #region Konstruktor

        private bool czy_ladowac_w_gore = true;
        private bool czy_ladowac_w_dol = true;
        /// <summary>
        /// Page size handed to RozmiarStrony of tvArtykul and tvArtykulCz in Konstruktor. Changing
        /// it later has no effect on lists that are already set up.
        /// </summary>
        private int rozmiar_strony = 50;


        #region Zmienne klasy

        //Aktualnie wybrany magazyn
        private int nr_magazynu = 0;

        //Aktualnie wczytany kod kreskowy
        private string kod_kreskowy;

        private bool lista_aktywna = true;
        private bool odswiezaj = true;
        private bool asc_desc = true;

        private int sortowanie = 0;

        /// <summary>
        /// Assigned a CommissionInventoryPage in Konstruktor before any table is built.
        /// </summary>
        private CommissionInventory.ICommissionInventoryPage _commission = null;

        /// <summary>
        /// Full build of the window. InitializeComponent must run first, because every step after
        /// it writes to controls. The steps then go in this order: texts, actions, column layouts,
        /// tab removal, sorting, warehouse list, buttons, partial-count tabs. The refresh timer is
        /// switched on last, so its first tick finds the lists and combos already prepared.
        /// </summary>
        private void Konstruktor()
        {
            InitializeComponent();
            KonstruktorModulu();

            //Odczytywanie informacji do okienka z listy tekstów
            this.Text = Teksty.ZwrocTekst(895);
            // Captions are read from the numbered text table, so the shown language follows that
            // table and not literals in this file.
            btZamknij.Text = Teksty.ZwrocTekst(109);

            pageRem.Text = Teksty.ZwrocTekst(206);
            pageDok.Text = Teksty.ZwrocTekst(800);
            pageRemCz.Text = Teksty.ZwrocTekst(2251);

            rbNadwR.Text = Teksty.ZwrocTekst(324);
            rbNiedR.Text = Teksty.ZwrocTekst(325);

            lbMagazynOpis.Text = Teksty.ZwrocTekst(746) + ":";

            //cmArt:
            cmiKopiujNetto.Text = Teksty.ZwrocTekst(1361);
            cmiKopiujIndeks.Text = Teksty.ZwrocTekst(1218);
            //cmDok:
            lbOdswiez.Text = "Ctrl-R " + Teksty.ZwrocTekst(1444);
            // Only the full-count menu items get captions here. The partial-count counterparts
            // keep their designer texts.
            cmiSkany.Text = Teksty.ZwrocTekst(1897);

            // Captions are set only for the full-count filter radio buttons and checkbox. The
            // partial-count and consignment copies are left as they are.
            rbTylkoRoznice.Text = Teksty.ZwrocTekst(962);
            rbWszystkie.Text = Teksty.ZwrocTekst(428);
            rbTylkoNiepoliczone.Text = Teksty.ZwrocTekst(1893);
            cbTylkoNiezerowe.Text = Teksty.ZwrocTekst(1753);

            //Przypisanie obiektów do akcji
            anArtykuly = new SelroTro.ObiektyDanych.CLAkcja("anArtykuly", null, null, btArtykuly, Teksty.ZwrocTekst(911),
                Teksty.ZwrocTekst(911), "RED");

            // Each action gets an identifier, an optional menu item (third argument), an optional
            // toolbar button (fourth), two texts and a short code (last argument).
            anSnapshot = new SelroTro.ObiektyDanych.CLAkcja("anSnapshot", null, null, btSnapshot, Teksty.ZwrocTekst(906),
                Teksty.ZwrocTekst(906), "REZ");

            anUsunSnapshot = new SelroTro.ObiektyDanych.CLAkcja("anUsunSnapshot", null, null, btUsunSnapshot, Teksty.ZwrocTekst(910),
                Teksty.ZwrocTekst(910), "REZ");

            anEdytuj = new SelroTro.ObiektyDanych.CLAkcja("anEdytuj", null, cmiEdytuj, btEdytuj, Teksty.ZwrocTekst(252),
                Teksty.ZwrocTekst(252), "RED");

            anPrzeksieguj = new SelroTro.ObiektyDanych.CLAkcja("anPrzeksieguj", null, null, btPrzeksieguj, 
                Teksty.ZwrocTekst(917), Teksty.ZwrocTekst(917), "RTD");

            anEksport = new SelroTro.ObiektyDanych.CLAkcja("anEksport", null, null, btEksport, Teksty.ZwrocTekst(887), 
                Teksty.ZwrocTekst(887), "");

            anNowyDokRem = new SelroTro.ObiektyDanych.CLAkcja("anNowyDokRem", null, null, btNowyDokRem, Teksty.ZwrocTekst(926),
                Teksty.ZwrocTekst(926), "REE");

            // Uses the shared resource string for both texts, not an entry from the numbered text
            // table.
            anUsunDokRem = new SelroTro.ObiektyDanych.CLAkcja("anUsunDokRem", null, null, btUsun, ProfiResource.Usun,
                ProfiResource.Usun, "REE");

            anImport = new SelroTro.ObiektyDanych.CLAkcja("anImport", null, null, btImpot, Teksty.ZwrocTekst(253), 
                Teksty.ZwrocTekst(253), "RED");

            anZamknijRem = new SelroTro.ObiektyDanych.CLAkcja("anZamknijRem", null, null, btZamknijRem, Teksty.ZwrocTekst(929), 
                Teksty.ZwrocTekst(929), "REY");

            // Bound only to the document context-menu item, with no toolbar button.
            anZamknijPlusMinus = new SelroTro.ObiektyDanych.CLAkcja("anZamknijPlusMinus", null, cmiZamknijDok, null, 
                Teksty.ZwrocTekst(935), Teksty.ZwrocTekst(935), "REY");

            anDrukuj = new SelroTro.ObiektyDanych.CLAkcja("anDrukuj", null, null, btDrukuj, Teksty.ZwrocTekst(589), 
                Teksty.ZwrocTekst(589), "RED");

            anPodsumuj = new SelroTro.ObiektyDanych.CLAkcja("anPodsumuj", null, null, btPodsumuj, Teksty.ZwrocTekst(956), 
                Teksty.ZwrocTekst(956), "RES");

            anZerowanie = new SelroTro.ObiektyDanych.CLAkcja("anZerowanie", null, null, btZerowanie, Teksty.ZwrocTekst(1672),
                Teksty.ZwrocTekst(1672), "RED");

            anSkanowanie = new SelroTro.ObiektyDanych.CLAkcja("anSkanowanie", null, null, btSkanowanie, Teksty.ZwrocTekst(1455),
                Teksty.ZwrocTekst(1455), "RSA");

            // Bound to the unblock context-menu item of the full-count list only.
            anBlokada = new SelroTro.ObiektyDanych.CLAkcja("anBlokada", null, cmiOdblokuj, null, Teksty.ZwrocTekst(1900),
                Teksty.ZwrocTekst(1900), "REB");

            // Bound to the report drop-down item, with no toolbar button.
            anRaportStanow = new SelroTro.ObiektyDanych.CLAkcja("anRaportStanow", null, tsbRaport, null, Teksty.ZwrocTekst(1902),
                Teksty.ZwrocTekst(1902), "RSM");

            anFiltrujMig = new SelroTro.ObiektyDanych.CLAkcja("anFiltrujMig", null, null, btFiltr, Teksty.ZwrocTekst(1914),
                Teksty.ZwrocTekst(1914), "");

            anOdswiez = new SelroTro.ObiektyDanych.CLAkcja("anOdswiez", null, null, btOdswiez, Teksty.ZwrocTekst(1444),
                Teksty.ZwrocTekst(1444), "");

            anImportPlusMin = new SelroTro.ObiektyDanych.CLAkcja("anImportPlusMin", null, null, btImportPlusMinus, Teksty.ZwrocTekst(1964),
                Teksty.ZwrocTekst(1964), "REE");

            anPrzeniesRZ = new SelroTro.ObiektyDanych.CLAkcja("anPrzeniesRZ", null, null, btPrzeniesRZ, 
                Teksty.ZwrocTekst(2194), Teksty.ZwrocTekst(2194), "RTD");

            // The filter form and the consignment page are created before the tables, so they
            // exist before any refresh can run.
            fmFiltrMig = new FmFiltrMigawka();
            _commission = new CommissionInventoryPage();
            // Columns must exist before the Sort calls and the RozmiarStrony settings further
            // down, because those address columns by index.
            ZbudujListe();
            CreateTableForPartialInventory();
            CreateTableForPartialInventoryPlus();
            CreateTableForCommisionInventory();
            UtworzKolumnyDok();

            // Both actions are built from a code alone, with no control attached. Here they serve
            // only to read Enabled for the tab decision below.
            this.anNiedR = new SelroTro.ObiektyDanych.CLAkcja("REP");
            this.anNadwR = new SelroTro.ObiektyDanych.CLAkcja("REP");

            if (this.anNiedR.Enabled != true & this.anNadwR.Enabled != true)
            {
                // The documents tab is shown only if at least one of the shortage or surplus
                // actions is enabled. Removing it shifts the indexes of the tabs after it.
                this.tabControl1.TabPages.Remove(this.pageDok);
            }

            // A separate article window held by this form, marked by Wybor_Enter.
            fmArtykuly = new SelroTro.Artykuly.FmArtykuly(new object());
            fmArtykuly.Tag = CLModuly.ListaModulow["Artykuly"];
            fmArtykuly.Wybor_Enter = true;

            //Rzeczy znane w magazynie:
            anZerowanie.Visible = false;

            // Paging and sorting are set only for the full and partial count lists.
            // tvArtykulCzPlus and tvArtykulKomis keep their defaults.
            tvArtykul.RozmiarStrony = rozmiar_strony;
            // Prefix is sorted first and index second, with true passed only on the first call and
            // false on the second.
            tvArtykul.Sort((int)ArtykColumnOrder.PREFIKS, SortOrder.Ascending, true);
            // Runs after the prefix sort, so the index is applied on top of it.
            tvArtykul.Sort((int)ArtykColumnOrder.INDEKS, SortOrder.Ascending, false);
            // The close-count button starts hidden, together with the zeroing action hidden just
            // above.
            anZamknijRem.Visible = false;


            tvArtykulCz.RozmiarStrony = rozmiar_strony;
            // The partial list sorts by a different pair than tvArtykul: index first, then the
            // hidden prefix-plus-index column.
            tvArtykulCz.Sort((int)ArticlesColumnsOrder.INDEKS, SortOrder.Ascending, true);
            tvArtykulCz.Sort((int)ArticlesColumnsOrder.PREFIKS_INDEKS, SortOrder.Ascending, false);


            // The warehouses are loaded before the buttons are set, and the partial-count tabs are
            // checked only after both.
            OdswiezMagazyny();
            UstawPrzyciski();
            SetPartialInventoryVisibility();

            // Enabling the timer is the last step, so no tick can happen while the window is half
            // built.
            timOdswiez.Enabled = true;
        }
        #endregion
        #endregion

        #region Anulowanie i wyłączenie okna z pamięci
        /// <summary>
        /// Zamknięcie okna
        /// </summary>
        private void btZamknij_Click(object sender, EventArgs e)
        {
            // Closing goes through the normal Form.Close path, so any closing handlers of the form
            // still run.
            this.Close();
        }
        #endregion

        #region "Tabela zliczania częściowego"

        /// <summary>
        /// Builds the nine columns of the partial-count list. It has no shelf column, so the hidden
        /// prefix-plus-index column sits at index 3 here, against index 4 in tvArtykul.
        /// </summary>
        private void CreateTableForPartialInventory()
        {
            // Clearing first lets this method run again without adding the columns twice.
            tvArtykulCz.Columns.Clear();
            tvArtykulCz.Columns.Add(Teksty.ZwrocTekst(687), 150);
            tvArtykulCz.Columns.Add(Teksty.ZwrocTekst(140), 80, ContentAlignment.MiddleCenter);
            tvArtykulCz.Columns.Add(Teksty.ZwrocTekst(141), 150);
            // Add returns the new column, so it can be hidden in the same statement. The 10-pixel
            // width does not matter once it is hidden.
            tvArtykulCz.Columns.Add("prefiks_indeks", 10).Visible = false;
            tvArtykulCz.Columns.Add(ProfiResource.Nazwa, 220);
            // This header is a fixed literal, not taken from the text table like its neighbours.
            tvArtykulCz.Columns.Add("Stan lokalizacji", 120, ContentAlignment.MiddleCenter);
            tvArtykulCz.Columns.Add(Teksty.ZwrocTekst(896), 120, ContentAlignment.MiddleCenter);
            tvArtykulCz.Columns.Add(Teksty.ZwrocTekst(943), 120, ContentAlignment.MiddleCenter);
            // The last column gets no sort type below.
            tvArtykulCz.Columns.Add(Teksty.ZwrocTekst(133), 240);
            // Each sort type is written through an ArticlesColumnsOrder index, so the enum values
            // must match the Add order above.
            tvArtykulCz.Columns[(int)ArticlesColumnsOrder.LOKALIZACJA].SortDataType = SortDataType.Int;
            tvArtykulCz.Columns[(int)ArticlesColumnsOrder.PREFIKS].SortDataType = SortDataType.Int;
            tvArtykulCz.Columns[(int)ArticlesColumnsOrder.INDEKS].SortDataType = SortDataType.Int;
            tvArtykulCz.Columns[(int)ArticlesColumnsOrder.PREFIKS_INDEKS].SortDataType = SortDataType.Int;
            tvArtykulCz.Columns[(int)ArticlesColumnsOrder.NAZWA].SortDataType = SortDataType.String;
            tvArtykulCz.Columns[(int)ArticlesColumnsOrder.STAN_CALKOWITY_LOKALIZACJI].SortDataType = SortDataType.Float;
            tvArtykulCz.Columns[(int)ArticlesColumnsOrder.STAN_STWIERDZONY].SortDataType = SortDataType.Float;
            tvArtykulCz.Columns[(int)ArticlesColumnsOrder.ROZNICA].SortDataType = SortDataType.Int;



        }
        /// <summary>
        /// Same as the partial-count table but without the location stock and difference columns.
        /// As a result the sort type at index 5 refers to a different column than in tvArtykulCz.
        /// </summary>
        private void CreateTableForPartialInventoryPlus()
        {
            // Builds the seven columns of the second partial-count list, again with the hidden
            // prefix-plus-index column at index 3.
            tvArtykulCzPlus.Columns.Clear();
            tvArtykulCzPlus.Columns.Add(Teksty.ZwrocTekst(687), 150);
            tvArtykulCzPlus.Columns.Add(Teksty.ZwrocTekst(140), 80, ContentAlignment.MiddleCenter);
            tvArtykulCzPlus.Columns.Add(Teksty.ZwrocTekst(141), 150);
            tvArtykulCzPlus.Columns.Add("prefiks_indeks", 10).Visible = false;
            tvArtykulCzPlus.Columns.Add(ProfiResource.Nazwa, 220);
            tvArtykulCzPlus.Columns.Add(Teksty.ZwrocTekst(896), 120, ContentAlignment.MiddleCenter);
            tvArtykulCzPlus.Columns.Add(Teksty.ZwrocTekst(133), 240);
            tvArtykulCzPlus.Columns[(int)ArticlesColumnsOrderPlus.LOKALIZACJA].SortDataType = SortDataType.Int;
            tvArtykulCzPlus.Columns[(int)ArticlesColumnsOrderPlus.PREFIKS].SortDataType = SortDataType.Int;
            tvArtykulCzPlus.Columns[(int)ArticlesColumnsOrderPlus.INDEKS].SortDataType = SortDataType.Int;
            tvArtykulCzPlus.Columns[(int)ArticlesColumnsOrderPlus.PREFIKS_INDEKS].SortDataType = SortDataType.Int;
            tvArtykulCzPlus.Columns[(int)ArticlesColumnsOrderPlus.NAZWA].SortDataType = SortDataType.String;
            tvArtykulCzPlus.Columns[(int)ArticlesColumnsOrderPlus.STAN_STWIERDZONY].SortDataType = SortDataType.Int;
        }
        #endregion

        #region "Tabela zliczania"

        /// <summary>
        /// Builds the eighteen columns of the full-count list. Three of them end up hidden:
        /// prefix-plus-index when it is added, and snapshot number and shelf at the end.
        /// </summary>
        private void ZbudujListe()
        {
            // Clearing first lets the layout be rebuilt without duplicate columns.
            tvArtykul.Columns.Clear();
            tvArtykul.Columns.Add(Teksty.ZwrocTekst(687), 120);
            // The shelf header is a literal and the column is hidden at the end of this method,
            // although DodajArtykulDoListy still fills it.
            tvArtykul.Columns.Add("Regał", 80);
            tvArtykul.Columns.Add(Teksty.ZwrocTekst(140), 80, ContentAlignment.MiddleCenter);
            tvArtykul.Columns.Add(Teksty.ZwrocTekst(141), 150);
            tvArtykul.Columns.Add("prefiks_indeks", 10).Visible = false;
            tvArtykul.Columns.Add(ProfiResource.Nazwa, 200);
            tvArtykul.Columns.Add(Teksty.ZwrocTekst(215), 90, ContentAlignment.MiddleCenter);
            tvArtykul.Columns.Add(Teksty.ZwrocTekst(1350), 90, ContentAlignment.MiddleCenter);
            tvArtykul.Columns.Add(Teksty.ZwrocTekst(713), 90, ContentAlignment.MiddleCenter);
            tvArtykul.Columns.Add(Teksty.ZwrocTekst(195), 90, ContentAlignment.MiddleCenter);
            tvArtykul.Columns.Add(Teksty.ZwrocTekst(896), 100, ContentAlignment.MiddleCenter);
            tvArtykul.Columns.Add(Teksty.ZwrocTekst(943), 100, ContentAlignment.MiddleCenter);
            tvArtykul.Columns.Add(Teksty.ZwrocTekst(132), 100);
            tvArtykul.Columns.Add(Teksty.ZwrocTekst(133), 100);
            tvArtykul.Columns.Add(Teksty.ZwrocTekst(955), 100);
            tvArtykul.Columns.Add(Teksty.ZwrocTekst(770), 250);
            // The snapshot-number header is also a literal. The column is hidden below, yet still
            // filled with mig_id on every row.
            tvArtykul.Columns.Add("Nr migawki", 100);
            // The zeroing column gets no sort type in the list below.
            tvArtykul.Columns.Add(Teksty.ZwrocTekst(1672), 120, ContentAlignment.MiddleCenter);
            // Each sort type is written through an ArtykColumnOrder index, so the enum values must
            // match the Add order above.
            tvArtykul.Columns[(int)ArtykColumnOrder.LOKALIZACJA].SortDataType = SortDataType.Int;
            tvArtykul.Columns[(int)ArtykColumnOrder.REGAL].SortDataType = SortDataType.Int;
            tvArtykul.Columns[(int)ArtykColumnOrder.PREFIKS].SortDataType = SortDataType.Int;
            tvArtykul.Columns[(int)ArtykColumnOrder.INDEKS].SortDataType = SortDataType.Int;
            // Column 5 (name) sorts as text and column 4 has no sort type. Sort types are tied to
            // column indexes, so inserting a column shifts every assignment below.
            tvArtykul.Columns[(int)ArtykColumnOrder.NAZWA].SortDataType = SortDataType.String;
            tvArtykul.Columns[(int)ArtykColumnOrder.STAN_CALKOWITY].SortDataType = SortDataType.Float;
            tvArtykul.Columns[(int)ArtykColumnOrder.STAN_REZ].SortDataType = SortDataType.Float;
            tvArtykul.Columns[(int)ArtykColumnOrder.STAN_STWIERDZONY].SortDataType = SortDataType.Float;
            tvArtykul.Columns[(int)ArtykColumnOrder.STAN_WZ].SortDataType = SortDataType.Float;
            tvArtykul.Columns[(int)ArtykColumnOrder.STAN_MINUS_WZ].SortDataType = SortDataType.Float;
            tvArtykul.Columns[(int)ArtykColumnOrder.ROZNICA].SortDataType = SortDataType.Float;
            tvArtykul.Columns[(int)ArtykColumnOrder.UWAGI].SortDataType = SortDataType.Int;
            tvArtykul.Columns[(int)ArtykColumnOrder.UZYTKOWNIK].SortDataType = SortDataType.Int;
            tvArtykul.Columns[(int)ArtykColumnOrder.DATA_WPISU].SortDataType = SortDataType.Date;
            tvArtykul.Columns[(int)ArtykColumnOrder.DATA_ZMIANY].SortDataType = SortDataType.Date;
            // Snapshot numbers sort as decimals while the quantity columns sort as floats.
            tvArtykul.Columns[(int)ArtykColumnOrder.NR_MIGAWKI].SortDataType = SortDataType.Decimal;

            // Both columns are hidden after their sort types are set, so they can still be sorted
            // if they are shown again.
            tvArtykul.Columns[(int)ArtykColumnOrder.NR_MIGAWKI].Visible = false;
            tvArtykul.Columns[(int)ArtykColumnOrder.REGAL].Visible = false;
        }

        /// <summary>
        /// Dodaje nowy do listy artykułów artykuł.
        /// </summary>
        /// <param name="obj">Obiekt klasy Artykułremanent z danymi do poddania do listy artykułów.</param>
        /// <param name="_lvi">Obiekt klasy ListViewItem do edycji. Może być <code>null</code> w celu dodania nowego elementu.</param>
        private void DodajArtykulDoListy(CLArtRem obj, SelroTro.Komponenty.TreeList.ContainerListViewItem _lvi)
        {
            // Short form: when _lvi is null a new row is appended at the end, and the row is not
            // selected. The returned row is discarded.
            DodajArtykulDoListy(obj, _lvi, false, true);
        }

        /// <summary>
        /// Writes one CLArtRem into a row and returns that row. With _lvi given, the row is
        /// rewritten in place. Otherwise add_insert picks between appending (true) and inserting at
        /// the top (false). Every colour and font change below depends on the order of the steps.
        /// </summary>
        private SelroTro.Komponenty.TreeList.ContainerListViewItem DodajArtykulDoListy(CLArtRem obj, SelroTro.Komponenty.TreeList.ContainerListViewItem _lvi, bool zaznacz, bool add_insert)
        {
            SelroTro.Komponenty.TreeList.ContainerListViewItem lvi = _lvi;
            if (lvi == null)
            {
                if (add_insert)
                {
                    // Appends an empty row, whose cells are then filled below.
                    lvi = tvArtykul.Items.Add("");
                }
                else
                {
                    // Puts the new row at position 0, above the existing rows.
                    lvi = tvArtykul.Items.Insert(0, "");
                }
            }


            // Colour and font are reset before anything else, so a reused row loses violet bold or
            // blue styling that no longer applies.
            lvi.ForeColor = tvArtykul.ForeColor;
            lvi.Font = new Font(lvi.Font, FontStyle.Regular);
            lvi.SubItems[(int)ArtykColumnOrder.LOKALIZACJA].Text = obj.lokalizacja;
            lvi.SubItems[(int)ArtykColumnOrder.REGAL].Text = obj.regal;
            lvi.SubItems[(int)ArtykColumnOrder.PREFIKS].Text = obj.prefiks;
            lvi.SubItems[(int)ArtykColumnOrder.INDEKS].Text = obj.indeks;
            // Plain string joining with no separator: prefix "12" and index "345" give "12345".
            lvi.SubItems[(int)ArtykColumnOrder.PREFIKS_INDEKS].Text = obj.prefiks + obj.indeks;
            lvi.SubItems[(int)ArtykColumnOrder.NAZWA].Text = obj.nazwa;
            lvi.SubItems[(int)ArtykColumnOrder.STAN_CALKOWITY].Text = obj.stan_calk.ToString();
            lvi.SubItems[(int)ArtykColumnOrder.STAN_MINUS_WZ].Text = obj.StanMinusWz.ToString();
            lvi.SubItems[(int)ArtykColumnOrder.STAN_REZ].Text = obj.stan_rez.ToString();
            lvi.SubItems[(int)ArtykColumnOrder.STAN_WZ].Text = obj.stan_wz.ToString();
            lvi.SubItems[(int)ArtykColumnOrder.STAN_STWIERDZONY].Text = obj.stan_stwierdzony.ToString();
            lvi.SubItems[(int)ArtykColumnOrder.ROZNICA].Text = obj.Roznica.ToString();
            lvi.SubItems[(int)ArtykColumnOrder.UWAGI].Text = obj.uwagi;
            lvi.SubItems[(int)ArtykColumnOrder.UZYTKOWNIK].Text = obj.uzyt;
            // DateTime.MinValue means no date was recorded, so the cell is left untouched rather
            // than showing the minimum date.
            if (obj.data_wpisu != DateTime.MinValue)
            {
                lvi.SubItems[(int)ArtykColumnOrder.DATA_WPISU].Text = obj.data_wpisu.ToString();
            }
            if (obj.data_zmiany != DateTime.MinValue)
            {
                lvi.SubItems[(int)ArtykColumnOrder.DATA_ZMIANY].Text = obj.data_zmiany.ToString();
            }
            // This column is coloured red whatever its value.
            lvi.SubItems[(int)ArtykColumnOrder.STAN_MINUS_WZ].ForeColor = Color.Red;
            // The counted cell and the difference cell are coloured together. For example,
            // StanMinusWz 10 against stan_stwierdzony 8 gives red, and 10 against 10 gives green.
            // The difference text comes from obj.Roznica and is not recomputed here.
            if (obj.StanMinusWz != obj.stan_stwierdzony)
            {
                lvi.SubItems[(int)ArtykColumnOrder.STAN_STWIERDZONY].ForeColor = Color.Red;
                lvi.SubItems[(int)ArtykColumnOrder.ROZNICA].ForeColor = Color.Red;
            }
            else
            {
                lvi.SubItems[(int)ArtykColumnOrder.STAN_STWIERDZONY].ForeColor = Color.Green;
                lvi.SubItems[(int)ArtykColumnOrder.ROZNICA].ForeColor = Color.Green;
            }
            lvi.SubItems[(int)ArtykColumnOrder.NR_MIGAWKI].Text = obj.mig_id.ToString();
            lvi.SubItems[(int)ArtykColumnOrder.ZEROWANIE].Text = obj.zerowanie.ToString();
            // Bold violet marks a row with reserved stock above zero, a non-zero counted quantity,
            // an entry date and no change date. For example, stan_rez 2, stan_stwierdzony 5,
            // data_wpisu set and data_zmiany at MinValue give bold violet.
            if ((obj.stan_rez > 0) && (obj.stan_stwierdzony != 0) &&
                ((obj.data_zmiany == DateTime.MinValue) && (obj.data_wpisu != DateTime.MinValue)))
            {
                lvi.ForeColor = Color.DarkViolet;
                lvi.Font = new Font(lvi.Font, FontStyle.Bold);
            }

            // Checked after the violet rule, so a blocked row turns blue but keeps a bold font set
            // just above.
            if (obj.zablokowany == true)
            {
                lvi.ForeColor = Color.Blue;
            }

            // The source object is kept on the row, so the displayed texts can be traced back to
            // their CLArtRem.
            lvi.Tag = obj;

            // Selection happens only after every cell and style is set, so the selected row is
            // already complete.
            if (zaznacz == true)
            {
                tvArtykul.SetItemSelected(lvi, true, true, true);
            }
            return lvi;
        }

        #endregion

        /// <summary>
        /// Removes the partial-count and consignment tabs when no warehouse of the currently
        /// selected branch has ObslugaTerminali set.
        /// </summary>
        private void SetPartialInventoryVisibility()
        {
            // When the branch has no warehouses, Any returns false, so both tabs are removed.
            var anyPartialInventory = CLMagazyn.ZwrocMagazyny(CLOgolne.AktualnieWybranaFilia).Any(a => a.ObslugaTerminali);
            if (!anyPartialInventory)
            {
                // Removes the partial-count and consignment tabs when no warehouse of the current
                // branch supports terminals. The pages are removed by reference, so it does not
                // matter whether the constructor has already removed pageDok.
                this.tabControl1.TabPages.Remove(this.pageRemKom);
                this.tabControl1.TabPages.Remove(this.pageRemCz);
            }
        }
    }
}
