namespace SelroTro.RemanentRynek
{
    partial class FmRemanentRynek
    {
        /// <summary> 
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmRemanentRynek));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btSnapshot = new System.Windows.Forms.ToolStripButton();
            this.btUsunSnapshot = new System.Windows.Forms.ToolStripButton();
            this.btArtykuly = new System.Windows.Forms.ToolStripButton();
            this.btImpot = new System.Windows.Forms.ToolStripButton();
            this.btZerowanie = new System.Windows.Forms.ToolStripButton();
            this.btFiltr = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btPrzeksieguj = new System.Windows.Forms.ToolStripButton();
            this.btPodsumuj = new System.Windows.Forms.ToolStripButton();
            this.btZamknijRem = new System.Windows.Forms.ToolStripButton();
            this.btEksport = new System.Windows.Forms.ToolStripButton();
            this.btSkanowanie = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btNowyDokRem = new System.Windows.Forms.ToolStripButton();
            this.btEdytuj = new System.Windows.Forms.ToolStripButton();
            this.btImportPlusMinus = new System.Windows.Forms.ToolStripButton();
            this.btUsun = new System.Windows.Forms.ToolStripButton();
            this.btDrukuj = new System.Windows.Forms.ToolStripButton();
            this.btPrzeniesRZ = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbRaport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbRaportKonfiguracja = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btOdswiez = new System.Windows.Forms.ToolStripButton();
            this.btSzczegoly = new System.Windows.Forms.ToolStripButton();
            this.btZamknij = new System.Windows.Forms.Button();
            this.cmArt = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiEdytuj = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiKopiujIndeks = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiSkany = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiOdblokuj = new System.Windows.Forms.ToolStripMenuItem();
            this.edytujArtykułToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmArtCz = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiKopiujIndeksCz = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiSkanyCz = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiOdblokujCz = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.pageRem = new System.Windows.Forms.TabPage();
            this.panArt = new System.Windows.Forms.Panel();
            this.cbTylkoNiezerowe = new System.Windows.Forms.CheckBox();
            this.lbFiltr = new System.Windows.Forms.Label();
            this.rbTylkoNiepoliczone = new System.Windows.Forms.RadioButton();
            this.rbTylkoRoznice = new System.Windows.Forms.RadioButton();
            this.rbWszystkie = new System.Windows.Forms.RadioButton();
            this.ftbArtykul = new SelroTro.Komponenty.TreeList.FilterTextBox();
            this.lbRoznice = new System.Windows.Forms.Label();
            this.cbMagazyn = new System.Windows.Forms.ComboBox();
            this.tvArtykul = new SelroTro.Komponenty.TreeList.ContainerListView();
            this.edFiltr = new System.Windows.Forms.TextBox();
            this.lbMagazynOpis = new System.Windows.Forms.Label();
            this.panSkan = new System.Windows.Forms.Panel();
            this.btSkanArtykul = new System.Windows.Forms.Button();
            this.btWyczyscSkan = new System.Windows.Forms.Button();
            this.btZatwierdzSkan = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.edIloscSkan = new System.Windows.Forms.NumericUpDown();
            this.edKod = new System.Windows.Forms.TextBox();
            this.pageRemCz = new System.Windows.Forms.TabPage();
            this.panArtCz = new System.Windows.Forms.Panel();
            this.lbMagazynOpisCz = new System.Windows.Forms.Label();
            this.cbTylkoNiezeroweCz = new System.Windows.Forms.CheckBox();
            this.rbTylkoNiepoliczoneCz = new System.Windows.Forms.RadioButton();
            this.rbTylkoRozniceCz = new System.Windows.Forms.RadioButton();
            this.edFiltrCz = new System.Windows.Forms.TextBox();
            this.rbWszystkieCz = new System.Windows.Forms.RadioButton();
            this.ftbArtykulCz = new SelroTro.Komponenty.TreeList.FilterTextBox();
            this.lbRozniceCz = new System.Windows.Forms.Label();
            this.cbMagazynCz = new System.Windows.Forms.ComboBox();
            this.splitArtykulyZamienniki = new System.Windows.Forms.SplitContainer();
            this.tvArtykulCz = new SelroTro.Komponenty.TreeList.ContainerListView();
            this.splitZamienniki = new System.Windows.Forms.SplitContainer();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tvArtykulCzPlus = new SelroTro.Komponenty.TreeList.ContainerListView();
            this.pageDok = new System.Windows.Forms.TabPage();
            this.rbNiedR = new System.Windows.Forms.RadioButton();
            this.rbNadwR = new System.Windows.Forms.RadioButton();
            this.filterTextBox2 = new SelroTro.Komponenty.TreeList.FilterTextBox();
            this.tvDokumenty = new SelroTro.Komponenty.TreeList.ContainerListView();
            this.cmDok = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiZamknijDok = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiKopiujNetto = new System.Windows.Forms.ToolStripMenuItem();
            this.pageRemKom = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tvArtykulKomis = new SelroTro.Komponenty.TreeList.ContainerListView();
            this.panArtKomis = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.cbTylkoNiezeroweKomis = new System.Windows.Forms.CheckBox();
            this.rbTylkoNiepoliczoneKomis = new System.Windows.Forms.RadioButton();
            this.rbTylkoRozniceKomis = new System.Windows.Forms.RadioButton();
            this.edFiltrKomis = new System.Windows.Forms.TextBox();
            this.rbWszystkieKomis = new System.Windows.Forms.RadioButton();
            this.filterTextBox1 = new SelroTro.Komponenty.TreeList.FilterTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbMagazynKomis = new System.Windows.Forms.ComboBox();
            this.lbFiltrCz = new System.Windows.Forms.Label();
            this.lbOdswiez = new System.Windows.Forms.Label();
            this.timOdswiez = new System.Windows.Forms.Timer(this.components);
            this.timKlawisz = new System.Windows.Forms.Timer(this.components);
            this.btLokalizacje = new System.Windows.Forms.Button();
            this.toolStrip1.SuspendLayout();
            this.cmArt.SuspendLayout();
            this.cmArtCz.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.pageRem.SuspendLayout();
            this.panArt.SuspendLayout();
            this.panSkan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edIloscSkan)).BeginInit();
            this.pageRemCz.SuspendLayout();
            this.panArtCz.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitArtykulyZamienniki)).BeginInit();
            this.splitArtykulyZamienniki.Panel1.SuspendLayout();
            this.splitArtykulyZamienniki.Panel2.SuspendLayout();
            this.splitArtykulyZamienniki.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitZamienniki)).BeginInit();
            this.splitZamienniki.Panel1.SuspendLayout();
            this.splitZamienniki.Panel2.SuspendLayout();
            this.splitZamienniki.SuspendLayout();
            this.pageDok.SuspendLayout();
            this.cmDok.SuspendLayout();
            this.pageRemKom.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panArtKomis.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btSnapshot,
            this.btUsunSnapshot,
            this.btArtykuly,
            this.btImpot,
            this.btZerowanie,
            this.btFiltr,
            this.toolStripSeparator2,
            this.btPrzeksieguj,
            this.btPodsumuj,
            this.btZamknijRem,
            this.btEksport,
            this.btSkanowanie,
            this.toolStripSeparator4,
            this.btNowyDokRem,
            this.btEdytuj,
            this.btImportPlusMinus,
            this.btUsun,
            this.btDrukuj,
            this.btPrzeniesRZ,
            this.toolStripDropDownButton1,
            this.toolStripSeparator1,
            this.btOdswiez,
            this.btSzczegoly});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1181, 33);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btSnapshot
            // 
            this.btSnapshot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btSnapshot.Image = ((System.Drawing.Image)(resources.GetObject("btSnapshot.Image")));
            this.btSnapshot.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btSnapshot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btSnapshot.Name = "btSnapshot";
            this.btSnapshot.Size = new System.Drawing.Size(30, 30);
            this.btSnapshot.Text = "toolStripButton1";
            this.btSnapshot.Click += new System.EventHandler(this.btSnapshot_Click);
            // 
            // btUsunSnapshot
            // 
            this.btUsunSnapshot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btUsunSnapshot.Image = ((System.Drawing.Image)(resources.GetObject("btUsunSnapshot.Image")));
            this.btUsunSnapshot.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btUsunSnapshot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btUsunSnapshot.Name = "btUsunSnapshot";
            this.btUsunSnapshot.Size = new System.Drawing.Size(30, 30);
            this.btUsunSnapshot.Text = "toolStripButton1";
            this.btUsunSnapshot.Click += new System.EventHandler(this.btUsunSnapshot_Click);
            // 
            // btArtykuly
            // 
            this.btArtykuly.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btArtykuly.Image = ((System.Drawing.Image)(resources.GetObject("btArtykuly.Image")));
            this.btArtykuly.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btArtykuly.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btArtykuly.Name = "btArtykuly";
            this.btArtykuly.Size = new System.Drawing.Size(28, 30);
            this.btArtykuly.Text = "toolStripButton1";
            this.btArtykuly.Click += new System.EventHandler(this.btArtykuly_Click);
            // 
            // btImpot
            // 
            this.btImpot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btImpot.Image = ((System.Drawing.Image)(resources.GetObject("btImpot.Image")));
            this.btImpot.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btImpot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btImpot.Name = "btImpot";
            this.btImpot.Size = new System.Drawing.Size(25, 30);
            this.btImpot.Text = "toolStripButton1";
            this.btImpot.Click += new System.EventHandler(this.btImpot_Click);
            // 
            // btZerowanie
            // 
            this.btZerowanie.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btZerowanie.Image = ((System.Drawing.Image)(resources.GetObject("btZerowanie.Image")));
            this.btZerowanie.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btZerowanie.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btZerowanie.Name = "btZerowanie";
            this.btZerowanie.Size = new System.Drawing.Size(30, 30);
            this.btZerowanie.Text = "toolStripButton1";
            this.btZerowanie.Visible = false;
            this.btZerowanie.Click += new System.EventHandler(this.btZerowanie_Click);
            // 
            // btFiltr
            // 
            this.btFiltr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btFiltr.Image = ((System.Drawing.Image)(resources.GetObject("btFiltr.Image")));
            this.btFiltr.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btFiltr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btFiltr.Name = "btFiltr";
            this.btFiltr.Size = new System.Drawing.Size(30, 30);
            this.btFiltr.Text = "toolStripButton1";
            this.btFiltr.ToolTipText = "Filtruj migawkę";
            this.btFiltr.Click += new System.EventHandler(this.btFiltr_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 33);
            // 
            // btPrzeksieguj
            // 
            this.btPrzeksieguj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btPrzeksieguj.Image = ((System.Drawing.Image)(resources.GetObject("btPrzeksieguj.Image")));
            this.btPrzeksieguj.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btPrzeksieguj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btPrzeksieguj.Name = "btPrzeksieguj";
            this.btPrzeksieguj.Size = new System.Drawing.Size(24, 30);
            this.btPrzeksieguj.Text = "toolStripButton1";
            this.btPrzeksieguj.Click += new System.EventHandler(this.btPrzeksieguj_Click);
            // 
            // btPodsumuj
            // 
            this.btPodsumuj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btPodsumuj.Image = ((System.Drawing.Image)(resources.GetObject("btPodsumuj.Image")));
            this.btPodsumuj.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btPodsumuj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btPodsumuj.Name = "btPodsumuj";
            this.btPodsumuj.Size = new System.Drawing.Size(23, 30);
            this.btPodsumuj.Text = "toolStripButton1";
            this.btPodsumuj.Click += new System.EventHandler(this.btPodsumuj_Click);
            // 
            // btZamknijRem
            // 
            this.btZamknijRem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btZamknijRem.Image = ((System.Drawing.Image)(resources.GetObject("btZamknijRem.Image")));
            this.btZamknijRem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btZamknijRem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btZamknijRem.Name = "btZamknijRem";
            this.btZamknijRem.Size = new System.Drawing.Size(27, 30);
            this.btZamknijRem.Text = "toolStripButton1";
            this.btZamknijRem.Click += new System.EventHandler(this.btZamknijRem_Click);
            // 
            // btEksport
            // 
            this.btEksport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btEksport.Image = ((System.Drawing.Image)(resources.GetObject("btEksport.Image")));
            this.btEksport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btEksport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btEksport.Name = "btEksport";
            this.btEksport.Size = new System.Drawing.Size(30, 30);
            this.btEksport.Text = "toolStripButton1";
            this.btEksport.Click += new System.EventHandler(this.btEksport_Click);
            // 
            // btSkanowanie
            // 
            this.btSkanowanie.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btSkanowanie.Image = ((System.Drawing.Image)(resources.GetObject("btSkanowanie.Image")));
            this.btSkanowanie.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btSkanowanie.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btSkanowanie.Name = "btSkanowanie";
            this.btSkanowanie.Size = new System.Drawing.Size(30, 30);
            this.btSkanowanie.Text = "toolStripButton1";
            this.btSkanowanie.Click += new System.EventHandler(this.btSkanowanie_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 33);
            // 
            // btNowyDokRem
            // 
            this.btNowyDokRem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btNowyDokRem.Image = ((System.Drawing.Image)(resources.GetObject("btNowyDokRem.Image")));
            this.btNowyDokRem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btNowyDokRem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btNowyDokRem.Name = "btNowyDokRem";
            this.btNowyDokRem.Size = new System.Drawing.Size(23, 30);
            this.btNowyDokRem.Text = "toolStripButton1";
            this.btNowyDokRem.Click += new System.EventHandler(this.btNowyDokRem_Click);
            // 
            // btEdytuj
            // 
            this.btEdytuj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btEdytuj.Image = ((System.Drawing.Image)(resources.GetObject("btEdytuj.Image")));
            this.btEdytuj.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btEdytuj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btEdytuj.Name = "btEdytuj";
            this.btEdytuj.Size = new System.Drawing.Size(23, 30);
            this.btEdytuj.Text = "toolStripButton1";
            this.btEdytuj.Click += new System.EventHandler(this.btEdytuj_Click);
            // 
            // btImportPlusMinus
            // 
            this.btImportPlusMinus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btImportPlusMinus.Image = ((System.Drawing.Image)(resources.GetObject("btImportPlusMinus.Image")));
            this.btImportPlusMinus.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btImportPlusMinus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btImportPlusMinus.Name = "btImportPlusMinus";
            this.btImportPlusMinus.Size = new System.Drawing.Size(30, 30);
            this.btImportPlusMinus.Text = "toolStripButton1";
            this.btImportPlusMinus.Click += new System.EventHandler(this.btImportPlusMinus_Click);
            // 
            // btUsun
            // 
            this.btUsun.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btUsun.Image = ((System.Drawing.Image)(resources.GetObject("btUsun.Image")));
            this.btUsun.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btUsun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btUsun.Name = "btUsun";
            this.btUsun.Size = new System.Drawing.Size(25, 30);
            this.btUsun.Text = "toolStripButton1";
            this.btUsun.Click += new System.EventHandler(this.btUsun_Click);
            // 
            // btDrukuj
            // 
            this.btDrukuj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btDrukuj.Image = ((System.Drawing.Image)(resources.GetObject("btDrukuj.Image")));
            this.btDrukuj.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btDrukuj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btDrukuj.Name = "btDrukuj";
            this.btDrukuj.Size = new System.Drawing.Size(23, 30);
            this.btDrukuj.Text = "toolStripButton1";
            this.btDrukuj.Click += new System.EventHandler(this.btWydruk_Click);
            // 
            // btPrzeniesRZ
            // 
            this.btPrzeniesRZ.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btPrzeniesRZ.Image = ((System.Drawing.Image)(resources.GetObject("btPrzeniesRZ.Image")));
            this.btPrzeniesRZ.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btPrzeniesRZ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btPrzeniesRZ.Name = "btPrzeniesRZ";
            this.btPrzeniesRZ.Size = new System.Drawing.Size(30, 30);
            this.btPrzeniesRZ.Text = "toolStripButton1";
            this.btPrzeniesRZ.Click += new System.EventHandler(this.btPrzeniesRZ_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRaport,
            this.tsbRaportKonfiguracja});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(39, 30);
            this.toolStripDropDownButton1.Text = "Raporty remanentowe";
            // 
            // tsbRaport
            // 
            this.tsbRaport.Name = "tsbRaport";
            this.tsbRaport.Size = new System.Drawing.Size(300, 22);
            this.tsbRaport.Text = "Raport stanów magazynowych";
            this.tsbRaport.Click += new System.EventHandler(this.tsbRaport_Click);
            // 
            // tsbRaportKonfiguracja
            // 
            this.tsbRaportKonfiguracja.Name = "tsbRaportKonfiguracja";
            this.tsbRaportKonfiguracja.Size = new System.Drawing.Size(300, 22);
            this.tsbRaportKonfiguracja.Text = "Raport stanów magazynowych - wybór pól";
            this.tsbRaportKonfiguracja.Click += new System.EventHandler(this.tsbRaportKonfiguracja_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 33);
            // 
            // btOdswiez
            // 
            this.btOdswiez.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btOdswiez.Image = ((System.Drawing.Image)(resources.GetObject("btOdswiez.Image")));
            this.btOdswiez.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btOdswiez.Name = "btOdswiez";
            this.btOdswiez.Size = new System.Drawing.Size(23, 30);
            this.btOdswiez.Text = "toolStripButton1";
            this.btOdswiez.Click += new System.EventHandler(this.btOdswiez_Click);
            // 
            // btSzczegoly
            // 
            this.btSzczegoly.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btSzczegoly.Image = ((System.Drawing.Image)(resources.GetObject("btSzczegoly.Image")));
            this.btSzczegoly.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btSzczegoly.Name = "btSzczegoly";
            this.btSzczegoly.Size = new System.Drawing.Size(23, 30);
            this.btSzczegoly.Text = "Szczegóły historii skanów";
            this.btSzczegoly.Click += new System.EventHandler(this.btSzczegoly_Click);
            // 
            // btZamknij
            // 
            this.btZamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZamknij.Location = new System.Drawing.Point(1094, 683);
            this.btZamknij.Name = "btZamknij";
            this.btZamknij.Size = new System.Drawing.Size(75, 23);
            this.btZamknij.TabIndex = 1;
            this.btZamknij.Text = "Zamknij";
            this.btZamknij.UseVisualStyleBackColor = true;
            this.btZamknij.Click += new System.EventHandler(this.btZamknij_Click);
            // 
            // cmArt
            // 
            this.cmArt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiEdytuj,
            this.cmiKopiujIndeks,
            this.cmiSkany,
            this.cmiOdblokuj,
            this.edytujArtykułToolStripMenuItem});
            this.cmArt.Name = "contextMenuStrip1";
            this.cmArt.Size = new System.Drawing.Size(147, 114);
            // 
            // cmiEdytuj
            // 
            this.cmiEdytuj.Name = "cmiEdytuj";
            this.cmiEdytuj.Size = new System.Drawing.Size(146, 22);
            this.cmiEdytuj.Text = "edytuj";
            this.cmiEdytuj.Click += new System.EventHandler(this.btEdytuj_Click);
            // 
            // cmiKopiujIndeks
            // 
            this.cmiKopiujIndeks.Name = "cmiKopiujIndeks";
            this.cmiKopiujIndeks.Size = new System.Drawing.Size(146, 22);
            this.cmiKopiujIndeks.Text = "kopiuj indeks";
            this.cmiKopiujIndeks.Click += new System.EventHandler(this.cmiKopiujIndeks_Click);
            // 
            // cmiSkany
            // 
            this.cmiSkany.Name = "cmiSkany";
            this.cmiSkany.Size = new System.Drawing.Size(146, 22);
            this.cmiSkany.Text = "skany";
            this.cmiSkany.Click += new System.EventHandler(this.cmiSkany_Click);
            // 
            // cmiOdblokuj
            // 
            this.cmiOdblokuj.Name = "cmiOdblokuj";
            this.cmiOdblokuj.Size = new System.Drawing.Size(146, 22);
            this.cmiOdblokuj.Text = "Odblokuj";
            this.cmiOdblokuj.Click += new System.EventHandler(this.cmiOdblokuj_Click);
            // 
            // edytujArtykułToolStripMenuItem
            // 
            this.edytujArtykułToolStripMenuItem.Name = "edytujArtykułToolStripMenuItem";
            this.edytujArtykułToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.edytujArtykułToolStripMenuItem.Text = "Edytuj artykuł";
            this.edytujArtykułToolStripMenuItem.Click += new System.EventHandler(this.edytujArtykulToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(215, 6);
            // 
            // cmArtCz
            // 
            this.cmArtCz.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiKopiujIndeksCz,
            this.cmiSkanyCz,
            this.toolStripMenuItem1,
            this.cmiOdblokujCz});
            this.cmArtCz.Name = "contextMenuStrip1";
            this.cmArtCz.Size = new System.Drawing.Size(219, 76);
            // 
            // cmiKopiujIndeksCz
            // 
            this.cmiKopiujIndeksCz.Name = "cmiKopiujIndeksCz";
            this.cmiKopiujIndeksCz.Size = new System.Drawing.Size(218, 22);
            this.cmiKopiujIndeksCz.Text = "kopiuj indeks";
            this.cmiKopiujIndeksCz.Click += new System.EventHandler(this.cmiKopiujIndeksCz_Click);
            // 
            // cmiSkanyCz
            // 
            this.cmiSkanyCz.Name = "cmiSkanyCz";
            this.cmiSkanyCz.Size = new System.Drawing.Size(218, 22);
            this.cmiSkanyCz.Text = "historia skanowania pozycji";
            this.cmiSkanyCz.Click += new System.EventHandler(this.btSzczegoly_Click);
            // 
            // cmiOdblokujCz
            // 
            this.cmiOdblokujCz.Name = "cmiOdblokujCz";
            this.cmiOdblokujCz.Size = new System.Drawing.Size(218, 22);
            this.cmiOdblokujCz.Text = "odblokuj";
            this.cmiOdblokujCz.Click += new System.EventHandler(this.cmiOdblokujCz_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.pageRem);
            this.tabControl1.Controls.Add(this.pageRemCz);
            this.tabControl1.Controls.Add(this.pageDok);
            this.tabControl1.Controls.Add(this.pageRemKom);
            this.tabControl1.Location = new System.Drawing.Point(12, 36);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1157, 641);
            this.tabControl1.TabIndex = 4;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // pageRem
            // 
            this.pageRem.Controls.Add(this.panArt);
            this.pageRem.Controls.Add(this.panSkan);
            this.pageRem.Location = new System.Drawing.Point(4, 22);
            this.pageRem.Name = "pageRem";
            this.pageRem.Padding = new System.Windows.Forms.Padding(3);
            this.pageRem.Size = new System.Drawing.Size(1149, 615);
            this.pageRem.TabIndex = 0;
            this.pageRem.Text = "tabPage1";
            this.pageRem.UseVisualStyleBackColor = true;
            // 
            // panArt
            // 
            this.panArt.Controls.Add(this.cbTylkoNiezerowe);
            this.panArt.Controls.Add(this.lbFiltr);
            this.panArt.Controls.Add(this.rbTylkoNiepoliczone);
            this.panArt.Controls.Add(this.rbTylkoRoznice);
            this.panArt.Controls.Add(this.rbWszystkie);
            this.panArt.Controls.Add(this.ftbArtykul);
            this.panArt.Controls.Add(this.lbRoznice);
            this.panArt.Controls.Add(this.cbMagazyn);
            this.panArt.Controls.Add(this.tvArtykul);
            this.panArt.Controls.Add(this.edFiltr);
            this.panArt.Controls.Add(this.lbMagazynOpis);
            this.panArt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panArt.Location = new System.Drawing.Point(3, 73);
            this.panArt.Name = "panArt";
            this.panArt.Size = new System.Drawing.Size(1143, 539);
            this.panArt.TabIndex = 11;
            // 
            // cbTylkoNiezerowe
            // 
            this.cbTylkoNiezerowe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTylkoNiezerowe.AutoSize = true;
            this.cbTylkoNiezerowe.Location = new System.Drawing.Point(664, 13);
            this.cbTylkoNiezerowe.Name = "cbTylkoNiezerowe";
            this.cbTylkoNiezerowe.Size = new System.Drawing.Size(103, 17);
            this.cbTylkoNiezerowe.TabIndex = 18;
            this.cbTylkoNiezerowe.Text = "Tylko niezerowe";
            this.cbTylkoNiezerowe.UseVisualStyleBackColor = true;
            this.cbTylkoNiezerowe.CheckedChanged += new System.EventHandler(this.cbTylkoNiezerowe_CheckedChanged);
            // 
            // lbFiltr
            // 
            this.lbFiltr.AutoSize = true;
            this.lbFiltr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbFiltr.ForeColor = System.Drawing.Color.Blue;
            this.lbFiltr.Location = new System.Drawing.Point(501, 13);
            this.lbFiltr.Name = "lbFiltr";
            this.lbFiltr.Size = new System.Drawing.Size(78, 13);
            this.lbFiltr.TabIndex = 17;
            this.lbFiltr.Text = "Filtr aktywny";
            this.lbFiltr.Visible = false;
            // 
            // rbTylkoNiepoliczone
            // 
            this.rbTylkoNiepoliczone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbTylkoNiepoliczone.AutoSize = true;
            this.rbTylkoNiepoliczone.Location = new System.Drawing.Point(1014, 11);
            this.rbTylkoNiepoliczone.Name = "rbTylkoNiepoliczone";
            this.rbTylkoNiepoliczone.Size = new System.Drawing.Size(109, 17);
            this.rbTylkoNiepoliczone.TabIndex = 16;
            this.rbTylkoNiepoliczone.Text = "tylko niepoliczone";
            this.rbTylkoNiepoliczone.UseVisualStyleBackColor = true;
            this.rbTylkoNiepoliczone.CheckedChanged += new System.EventHandler(this.rbWszystkie_CheckedChanged);
            // 
            // rbTylkoRoznice
            // 
            this.rbTylkoRoznice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbTylkoRoznice.AutoSize = true;
            this.rbTylkoRoznice.Location = new System.Drawing.Point(908, 11);
            this.rbTylkoRoznice.Name = "rbTylkoRoznice";
            this.rbTylkoRoznice.Size = new System.Drawing.Size(84, 17);
            this.rbTylkoRoznice.TabIndex = 15;
            this.rbTylkoRoznice.Text = "tylko roznice";
            this.rbTylkoRoznice.UseVisualStyleBackColor = true;
            this.rbTylkoRoznice.CheckedChanged += new System.EventHandler(this.rbWszystkie_CheckedChanged);
            // 
            // rbWszystkie
            // 
            this.rbWszystkie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbWszystkie.AutoSize = true;
            this.rbWszystkie.Checked = true;
            this.rbWszystkie.Location = new System.Drawing.Point(804, 12);
            this.rbWszystkie.Name = "rbWszystkie";
            this.rbWszystkie.Size = new System.Drawing.Size(73, 17);
            this.rbWszystkie.TabIndex = 14;
            this.rbWszystkie.TabStop = true;
            this.rbWszystkie.Text = "Wszystkie";
            this.rbWszystkie.UseVisualStyleBackColor = true;
            this.rbWszystkie.CheckedChanged += new System.EventHandler(this.rbWszystkie_CheckedChanged);
            // 
            // ftbArtykul
            // 
            this.ftbArtykul.Location = new System.Drawing.Point(0, 10);
            this.ftbArtykul.Name = "ftbArtykul";
            this.ftbArtykul.SelectionStart = 0;
            this.ftbArtykul.Size = new System.Drawing.Size(142, 20);
            this.ftbArtykul.TabIndex = 13;
            this.ftbArtykul.ToolTipEraseText = null;
            this.ftbArtykul.Visible = false;
            // 
            // lbRoznice
            // 
            this.lbRoznice.AutoSize = true;
            this.lbRoznice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbRoznice.ForeColor = System.Drawing.Color.Blue;
            this.lbRoznice.Location = new System.Drawing.Point(403, 14);
            this.lbRoznice.Name = "lbRoznice";
            this.lbRoznice.Size = new System.Drawing.Size(83, 13);
            this.lbRoznice.TabIndex = 12;
            this.lbRoznice.Text = "Tylko różnice";
            this.lbRoznice.Visible = false;
            // 
            // cbMagazyn
            // 
            this.cbMagazyn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMagazyn.FormattingEnabled = true;
            this.cbMagazyn.Location = new System.Drawing.Point(216, 10);
            this.cbMagazyn.Name = "cbMagazyn";
            this.cbMagazyn.Size = new System.Drawing.Size(146, 21);
            this.cbMagazyn.TabIndex = 9;
            this.cbMagazyn.SelectedIndexChanged += new System.EventHandler(this.cbMagazyn_SelectedIndexChanged);
            // 
            // tvArtykul
            // 
            this.tvArtykul.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvArtykul.BackColorAlternating = System.Drawing.Color.AliceBlue;
            this.tvArtykul.DefaultItemHeight = 20;
            this.tvArtykul.FilterStronicowanieObslugaWewnetrzna = false;
            this.tvArtykul.FilterTextBox = null;
            this.tvArtykul.GridLineColor = System.Drawing.Color.Silver;
            this.tvArtykul.GridLines = SelroTro.Komponenty.TreeList.GridLines.Vertical;
            this.tvArtykul.InactiveColors = false;
            this.tvArtykul.ItemContextMenu = this.cmArt;
            this.tvArtykul.Location = new System.Drawing.Point(1, 38);
            this.tvArtykul.MultipleColumnSort = true;
            this.tvArtykul.Name = "tvArtykul";
            this.tvArtykul.RozmiarStrony = 50;
            this.tvArtykul.Size = new System.Drawing.Size(1142, 499);
            this.tvArtykul.Stronicowanie = true;
            this.tvArtykul.TabIndex = 4;
            this.tvArtykul.ToolTipNaCalejKolumnie = false;
            this.tvArtykul.VScrollBarValue = 0;
            this.tvArtykul.SelectedItemsChanged += new System.EventHandler(this.tvArtykul_SelectedItemsChanged);
            this.tvArtykul.ColumnClick += new SelroTro.Komponenty.TreeList.ContainerListViewEventHandler(this.tvArtykul_ColumnClick);
            this.tvArtykul.ZmianaStrony += new SelroTro.Komponenty.TreeList.StronaEventHandler(this.tvArtykul_ZmianaStrony);
            this.tvArtykul.DoubleClick += new System.EventHandler(this.tvArtykul_DoubleClick);
            this.tvArtykul.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvArtykul_KeyDown);
            this.tvArtykul.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tvArtykul_KeyPress);
            // 
            // edFiltr
            // 
            this.edFiltr.Location = new System.Drawing.Point(1, 10);
            this.edFiltr.Name = "edFiltr";
            this.edFiltr.Size = new System.Drawing.Size(132, 20);
            this.edFiltr.TabIndex = 10;
            this.edFiltr.TextChanged += new System.EventHandler(this.edFiltr_TextChanged);
            // 
            // lbMagazynOpis
            // 
            this.lbMagazynOpis.AutoSize = true;
            this.lbMagazynOpis.Location = new System.Drawing.Point(158, 14);
            this.lbMagazynOpis.Name = "lbMagazynOpis";
            this.lbMagazynOpis.Size = new System.Drawing.Size(49, 13);
            this.lbMagazynOpis.TabIndex = 6;
            this.lbMagazynOpis.Text = "magazyn";
            // 
            // panSkan
            // 
            this.panSkan.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.panSkan.Controls.Add(this.btSkanArtykul);
            this.panSkan.Controls.Add(this.btWyczyscSkan);
            this.panSkan.Controls.Add(this.btZatwierdzSkan);
            this.panSkan.Controls.Add(this.label1);
            this.panSkan.Controls.Add(this.edIloscSkan);
            this.panSkan.Controls.Add(this.edKod);
            this.panSkan.Dock = System.Windows.Forms.DockStyle.Top;
            this.panSkan.Location = new System.Drawing.Point(3, 3);
            this.panSkan.Name = "panSkan";
            this.panSkan.Size = new System.Drawing.Size(1143, 70);
            this.panSkan.TabIndex = 27;
            this.panSkan.Visible = false;
            // 
            // btSkanArtykul
            // 
            this.btSkanArtykul.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSkanArtykul.Image = ((System.Drawing.Image)(resources.GetObject("btSkanArtykul.Image")));
            this.btSkanArtykul.Location = new System.Drawing.Point(794, 17);
            this.btSkanArtykul.Name = "btSkanArtykul";
            this.btSkanArtykul.Size = new System.Drawing.Size(49, 44);
            this.btSkanArtykul.TabIndex = 8;
            this.btSkanArtykul.UseVisualStyleBackColor = true;
            this.btSkanArtykul.Click += new System.EventHandler(this.btSkanArtykul_Click);
            // 
            // btWyczyscSkan
            // 
            this.btWyczyscSkan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btWyczyscSkan.Location = new System.Drawing.Point(931, 37);
            this.btWyczyscSkan.Name = "btWyczyscSkan";
            this.btWyczyscSkan.Size = new System.Drawing.Size(75, 23);
            this.btWyczyscSkan.TabIndex = 4;
            this.btWyczyscSkan.Text = "Wyczyść";
            this.btWyczyscSkan.UseVisualStyleBackColor = true;
            this.btWyczyscSkan.Click += new System.EventHandler(this.btWyczyscSkan_Click);
            // 
            // btZatwierdzSkan
            // 
            this.btZatwierdzSkan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btZatwierdzSkan.Location = new System.Drawing.Point(850, 37);
            this.btZatwierdzSkan.Name = "btZatwierdzSkan";
            this.btZatwierdzSkan.Size = new System.Drawing.Size(75, 23);
            this.btZatwierdzSkan.TabIndex = 3;
            this.btZatwierdzSkan.Text = "Zatwierdź";
            this.btZatwierdzSkan.UseVisualStyleBackColor = true;
            this.btZatwierdzSkan.Click += new System.EventHandler(this.btZatwierdzSkan_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(159, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 31);
            this.label1.TabIndex = 2;
            this.label1.Text = "x";
            // 
            // edIloscSkan
            // 
            this.edIloscSkan.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.edIloscSkan.Location = new System.Drawing.Point(74, 16);
            this.edIloscSkan.Name = "edIloscSkan";
            this.edIloscSkan.Size = new System.Drawing.Size(79, 44);
            this.edIloscSkan.TabIndex = 1;
            this.edIloscSkan.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.edIloscSkan.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // edKod
            // 
            this.edKod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edKod.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.edKod.Location = new System.Drawing.Point(190, 17);
            this.edKod.Name = "edKod";
            this.edKod.Size = new System.Drawing.Size(598, 44);
            this.edKod.TabIndex = 0;
            this.edKod.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.edKod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edKod_KeyPress);
            // 
            // pageRemCz
            // 
            this.pageRemCz.Controls.Add(this.panArtCz);
            this.pageRemCz.Controls.Add(this.splitArtykulyZamienniki);
            this.pageRemCz.Location = new System.Drawing.Point(4, 22);
            this.pageRemCz.Name = "pageRemCz";
            this.pageRemCz.Padding = new System.Windows.Forms.Padding(3);
            this.pageRemCz.Size = new System.Drawing.Size(1149, 615);
            this.pageRemCz.TabIndex = 1;
            this.pageRemCz.Text = "tabPage2";
            this.pageRemCz.UseVisualStyleBackColor = true;
            // 
            // panArtCz
            // 
            this.panArtCz.Controls.Add(this.lbMagazynOpisCz);
            this.panArtCz.Controls.Add(this.cbTylkoNiezeroweCz);
            this.panArtCz.Controls.Add(this.rbTylkoNiepoliczoneCz);
            this.panArtCz.Controls.Add(this.rbTylkoRozniceCz);
            this.panArtCz.Controls.Add(this.edFiltrCz);
            this.panArtCz.Controls.Add(this.rbWszystkieCz);
            this.panArtCz.Controls.Add(this.ftbArtykulCz);
            this.panArtCz.Controls.Add(this.lbRozniceCz);
            this.panArtCz.Controls.Add(this.cbMagazynCz);
            this.panArtCz.Location = new System.Drawing.Point(3, 2);
            this.panArtCz.Name = "panArtCz";
            this.panArtCz.Size = new System.Drawing.Size(1782, 66);
            this.panArtCz.TabIndex = 0;
            this.panArtCz.TabStop = true;
            // 
            // lbMagazynOpisCz
            // 
            this.lbMagazynOpisCz.AutoSize = true;
            this.lbMagazynOpisCz.Location = new System.Drawing.Point(158, 14);
            this.lbMagazynOpisCz.Name = "lbMagazynOpisCz";
            this.lbMagazynOpisCz.Size = new System.Drawing.Size(49, 13);
            this.lbMagazynOpisCz.TabIndex = 6;
            this.lbMagazynOpisCz.Text = "magazyn";
            // 
            // cbTylkoNiezeroweCz
            // 
            this.cbTylkoNiezeroweCz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTylkoNiezeroweCz.AutoSize = true;
            this.cbTylkoNiezeroweCz.Location = new System.Drawing.Point(664, 13);
            this.cbTylkoNiezeroweCz.Name = "cbTylkoNiezeroweCz";
            this.cbTylkoNiezeroweCz.Size = new System.Drawing.Size(103, 17);
            this.cbTylkoNiezeroweCz.TabIndex = 18;
            this.cbTylkoNiezeroweCz.Text = "Tylko niezerowe";
            this.cbTylkoNiezeroweCz.UseVisualStyleBackColor = true;
            this.cbTylkoNiezeroweCz.CheckedChanged += new System.EventHandler(this.rbWszystkieCz_CheckedChanged);
            // 
            // rbTylkoNiepoliczoneCz
            // 
            this.rbTylkoNiepoliczoneCz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbTylkoNiepoliczoneCz.AutoSize = true;
            this.rbTylkoNiepoliczoneCz.Location = new System.Drawing.Point(1012, 11);
            this.rbTylkoNiepoliczoneCz.Name = "rbTylkoNiepoliczoneCz";
            this.rbTylkoNiepoliczoneCz.Size = new System.Drawing.Size(111, 17);
            this.rbTylkoNiepoliczoneCz.TabIndex = 16;
            this.rbTylkoNiepoliczoneCz.Text = "tylko niepoliczalne";
            this.rbTylkoNiepoliczoneCz.UseVisualStyleBackColor = true;
            this.rbTylkoNiepoliczoneCz.CheckedChanged += new System.EventHandler(this.rbWszystkieCz_CheckedChanged);
            // 
            // rbTylkoRozniceCz
            // 
            this.rbTylkoRozniceCz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbTylkoRozniceCz.AutoSize = true;
            this.rbTylkoRozniceCz.Location = new System.Drawing.Point(908, 11);
            this.rbTylkoRozniceCz.Name = "rbTylkoRozniceCz";
            this.rbTylkoRozniceCz.Size = new System.Drawing.Size(84, 17);
            this.rbTylkoRozniceCz.TabIndex = 15;
            this.rbTylkoRozniceCz.Text = "tylko roznice";
            this.rbTylkoRozniceCz.UseVisualStyleBackColor = true;
            this.rbTylkoRozniceCz.CheckedChanged += new System.EventHandler(this.rbWszystkieCz_CheckedChanged);
            // 
            // edFiltrCz
            // 
            this.edFiltrCz.Location = new System.Drawing.Point(1, 10);
            this.edFiltrCz.Name = "edFiltrCz";
            this.edFiltrCz.Size = new System.Drawing.Size(132, 20);
            this.edFiltrCz.TabIndex = 10;
            this.edFiltrCz.TextChanged += new System.EventHandler(this.edFiltr_TextChanged);
            // 
            // rbWszystkieCz
            // 
            this.rbWszystkieCz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbWszystkieCz.AutoSize = true;
            this.rbWszystkieCz.Checked = true;
            this.rbWszystkieCz.Location = new System.Drawing.Point(804, 12);
            this.rbWszystkieCz.Name = "rbWszystkieCz";
            this.rbWszystkieCz.Size = new System.Drawing.Size(73, 17);
            this.rbWszystkieCz.TabIndex = 14;
            this.rbWszystkieCz.TabStop = true;
            this.rbWszystkieCz.Text = "Wszystkie";
            this.rbWszystkieCz.UseVisualStyleBackColor = true;
            this.rbWszystkieCz.CheckedChanged += new System.EventHandler(this.rbWszystkieCz_CheckedChanged);
            // 
            // ftbArtykulCz
            // 
            this.ftbArtykulCz.Location = new System.Drawing.Point(11, 13);
            this.ftbArtykulCz.Name = "ftbArtykulCz";
            this.ftbArtykulCz.SelectionStart = 0;
            this.ftbArtykulCz.Size = new System.Drawing.Size(142, 20);
            this.ftbArtykulCz.TabIndex = 12;
            this.ftbArtykulCz.ToolTipEraseText = null;
            this.ftbArtykulCz.Visible = false;
            // 
            // lbRozniceCz
            // 
            this.lbRozniceCz.AutoSize = true;
            this.lbRozniceCz.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbRozniceCz.ForeColor = System.Drawing.Color.Blue;
            this.lbRozniceCz.Location = new System.Drawing.Point(403, 14);
            this.lbRozniceCz.Name = "lbRozniceCz";
            this.lbRozniceCz.Size = new System.Drawing.Size(83, 13);
            this.lbRozniceCz.TabIndex = 12;
            this.lbRozniceCz.Text = "Tylko różnice";
            this.lbRozniceCz.Visible = false;
            // 
            // cbMagazynCz
            // 
            this.cbMagazynCz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMagazynCz.FormattingEnabled = true;
            this.cbMagazynCz.Location = new System.Drawing.Point(216, 10);
            this.cbMagazynCz.Name = "cbMagazynCz";
            this.cbMagazynCz.Size = new System.Drawing.Size(146, 21);
            this.cbMagazynCz.TabIndex = 9;
            this.cbMagazynCz.SelectedIndexChanged += new System.EventHandler(this.cbMagazynCz_SelectedIndexChanged);
            // 
            // splitArtykulyZamienniki
            // 
            this.splitArtykulyZamienniki.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitArtykulyZamienniki.BackColor = System.Drawing.Color.Gainsboro;
            this.splitArtykulyZamienniki.Location = new System.Drawing.Point(3, 71);
            this.splitArtykulyZamienniki.Name = "splitArtykulyZamienniki";
            this.splitArtykulyZamienniki.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitArtykulyZamienniki.Panel1
            // 
            this.splitArtykulyZamienniki.Panel1.BackColor = System.Drawing.Color.White;
            this.splitArtykulyZamienniki.Panel1.Controls.Add(this.tvArtykulCz);
            // 
            // splitArtykulyZamienniki.Panel2
            // 
            this.splitArtykulyZamienniki.Panel2.Controls.Add(this.splitZamienniki);
            this.splitArtykulyZamienniki.Size = new System.Drawing.Size(1149, 541);
            this.splitArtykulyZamienniki.SplitterDistance = 213;
            this.splitArtykulyZamienniki.TabIndex = 22;
            // 
            // tvArtykulCz
            // 
            this.tvArtykulCz.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvArtykulCz.BackColorAlternating = System.Drawing.Color.AliceBlue;
            this.tvArtykulCz.DefaultItemHeight = 20;
            this.tvArtykulCz.FilterStronicowanieObslugaWewnetrzna = false;
            this.tvArtykulCz.FilterTextBox = null;
            this.tvArtykulCz.GridLineColor = System.Drawing.Color.Silver;
            this.tvArtykulCz.GridLines = SelroTro.Komponenty.TreeList.GridLines.Vertical;
            this.tvArtykulCz.InactiveColors = false;
            this.tvArtykulCz.ItemContextMenu = this.cmArtCz;
            this.tvArtykulCz.Location = new System.Drawing.Point(0, 3);
            this.tvArtykulCz.MultipleColumnSort = true;
            this.tvArtykulCz.Name = "tvArtykulCz";
            this.tvArtykulCz.RozmiarStrony = 50;
            this.tvArtykulCz.Size = new System.Drawing.Size(1143, 208);
            this.tvArtykulCz.Stronicowanie = true;
            this.tvArtykulCz.TabIndex = 4;
            this.tvArtykulCz.ToolTipNaCalejKolumnie = false;
            this.tvArtykulCz.VScrollBarValue = 0;
            this.tvArtykulCz.SelectedItemsChanged += new System.EventHandler(this.tvArtykulCz_SelectedItemsChanged);
            this.tvArtykulCz.ColumnClick += new SelroTro.Komponenty.TreeList.ContainerListViewEventHandler(this.tvArtykulCz_ColumnClick);
            this.tvArtykulCz.DoubleClick += new System.EventHandler(this.btSzczegoly_Click);
            // 
            // splitZamienniki
            // 
            this.splitZamienniki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitZamienniki.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitZamienniki.IsSplitterFixed = true;
            this.splitZamienniki.Location = new System.Drawing.Point(0, 0);
            this.splitZamienniki.Name = "splitZamienniki";
            this.splitZamienniki.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitZamienniki.Panel1
            // 
            this.splitZamienniki.Panel1.Controls.Add(this.toolStrip2);
            // 
            // splitZamienniki.Panel2
            // 
            this.splitZamienniki.Panel2.BackColor = System.Drawing.Color.White;
            this.splitZamienniki.Panel2.Controls.Add(this.tvArtykulCzPlus);
            this.splitZamienniki.Size = new System.Drawing.Size(1149, 324);
            this.splitZamienniki.SplitterDistance = 25;
            this.splitZamienniki.TabIndex = 3;
            this.splitZamienniki.TabStop = false;
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripMargin = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(1149, 25);
            this.toolStrip2.TabIndex = 2;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tvArtykulCzPlus
            // 
            this.tvArtykulCzPlus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvArtykulCzPlus.BackColorAlternating = System.Drawing.Color.AliceBlue;
            this.tvArtykulCzPlus.DefaultItemHeight = 20;
            this.tvArtykulCzPlus.FilterStronicowanieObslugaWewnetrzna = false;
            this.tvArtykulCzPlus.FilterTextBox = null;
            this.tvArtykulCzPlus.GridLineColor = System.Drawing.Color.Silver;
            this.tvArtykulCzPlus.GridLines = SelroTro.Komponenty.TreeList.GridLines.Vertical;
            this.tvArtykulCzPlus.InactiveColors = false;
            this.tvArtykulCzPlus.ItemContextMenu = this.cmArtCz;
            this.tvArtykulCzPlus.Location = new System.Drawing.Point(-1, 3);
            this.tvArtykulCzPlus.MultipleColumnSort = true;
            this.tvArtykulCzPlus.Name = "tvArtykulCzPlus";
            this.tvArtykulCzPlus.RozmiarStrony = 50;
            this.tvArtykulCzPlus.Size = new System.Drawing.Size(1147, 289);
            this.tvArtykulCzPlus.Stronicowanie = true;
            this.tvArtykulCzPlus.TabIndex = 4;
            this.tvArtykulCzPlus.ToolTipNaCalejKolumnie = false;
            this.tvArtykulCzPlus.VScrollBarValue = 0;
            this.tvArtykulCzPlus.SelectedItemsChanged += new System.EventHandler(this.tvArtykulCz1_SelectedItemsChanged);
            this.tvArtykulCzPlus.ColumnClick += new SelroTro.Komponenty.TreeList.ContainerListViewEventHandler(this.tvArtykulCz_ColumnClick);
            this.tvArtykulCzPlus.DoubleClick += new System.EventHandler(this.btSzczegoly_Click);
            // 
            // pageDok
            // 
            this.pageDok.Controls.Add(this.rbNiedR);
            this.pageDok.Controls.Add(this.rbNadwR);
            this.pageDok.Controls.Add(this.filterTextBox2);
            this.pageDok.Controls.Add(this.tvDokumenty);
            this.pageDok.Location = new System.Drawing.Point(4, 22);
            this.pageDok.Name = "pageDok";
            this.pageDok.Padding = new System.Windows.Forms.Padding(3);
            this.pageDok.Size = new System.Drawing.Size(1149, 615);
            this.pageDok.TabIndex = 2;
            this.pageDok.Text = "tabPage3";
            this.pageDok.UseVisualStyleBackColor = true;
            // 
            // rbNiedR
            // 
            this.rbNiedR.AutoSize = true;
            this.rbNiedR.Location = new System.Drawing.Point(302, 15);
            this.rbNiedR.Name = "rbNiedR";
            this.rbNiedR.Size = new System.Drawing.Size(66, 17);
            this.rbNiedR.TabIndex = 5;
            this.rbNiedR.Text = "niedobór";
            this.rbNiedR.UseVisualStyleBackColor = true;
            this.rbNiedR.CheckedChanged += new System.EventHandler(this.rbNadwR_CheckedChanged);
            // 
            // rbNadwR
            // 
            this.rbNadwR.AutoSize = true;
            this.rbNadwR.Checked = true;
            this.rbNadwR.Location = new System.Drawing.Point(188, 15);
            this.rbNadwR.Name = "rbNadwR";
            this.rbNadwR.Size = new System.Drawing.Size(51, 17);
            this.rbNadwR.TabIndex = 4;
            this.rbNadwR.TabStop = true;
            this.rbNadwR.Text = "nadw";
            this.rbNadwR.UseVisualStyleBackColor = true;
            this.rbNadwR.CheckedChanged += new System.EventHandler(this.rbNadwR_CheckedChanged);
            // 
            // filterTextBox2
            // 
            this.filterTextBox2.Location = new System.Drawing.Point(2, 15);
            this.filterTextBox2.Name = "filterTextBox2";
            this.filterTextBox2.SelectionStart = 0;
            this.filterTextBox2.Size = new System.Drawing.Size(144, 20);
            this.filterTextBox2.TabIndex = 2;
            this.filterTextBox2.ToolTipEraseText = null;
            // 
            // tvDokumenty
            // 
            this.tvDokumenty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvDokumenty.BackColorAlternating = System.Drawing.Color.AliceBlue;
            this.tvDokumenty.DefaultItemHeight = 20;
            this.tvDokumenty.FilterStronicowanieObslugaWewnetrzna = false;
            this.tvDokumenty.FilterTextBox = null;
            this.tvDokumenty.GridLineColor = System.Drawing.Color.Silver;
            this.tvDokumenty.GridLines = SelroTro.Komponenty.TreeList.GridLines.Vertical;
            this.tvDokumenty.InactiveColors = false;
            this.tvDokumenty.ItemContextMenu = this.cmDok;
            this.tvDokumenty.Location = new System.Drawing.Point(1, 41);
            this.tvDokumenty.Name = "tvDokumenty";
            this.tvDokumenty.RozmiarStrony = 50;
            this.tvDokumenty.ScrollPoziomyKlawisz = true;
            this.tvDokumenty.Size = new System.Drawing.Size(1113, 571);
            this.tvDokumenty.Stronicowanie = true;
            this.tvDokumenty.TabIndex = 1;
            this.tvDokumenty.ToolTipNaCalejKolumnie = false;
            this.tvDokumenty.VScrollBarValue = 0;
            this.tvDokumenty.SelectedItemsChanged += new System.EventHandler(this.tvDokumenty_SelectedItemsChanged);
            this.tvDokumenty.DoubleClick += new System.EventHandler(this.tvDokumenty_DoubleClick);
            this.tvDokumenty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvDokumenty_KeyDown);
            // 
            // cmDok
            // 
            this.cmDok.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiZamknijDok,
            this.cmiKopiujNetto});
            this.cmDok.Name = "cmDok";
            this.cmDok.Size = new System.Drawing.Size(116, 48);
            // 
            // cmiZamknijDok
            // 
            this.cmiZamknijDok.Name = "cmiZamknijDok";
            this.cmiZamknijDok.Size = new System.Drawing.Size(115, 22);
            this.cmiZamknijDok.Text = "zamknij";
            this.cmiZamknijDok.Click += new System.EventHandler(this.cmiZamknijDok_Click);
            // 
            // cmiKopiujNetto
            // 
            this.cmiKopiujNetto.Name = "cmiKopiujNetto";
            this.cmiKopiujNetto.Size = new System.Drawing.Size(115, 22);
            this.cmiKopiujNetto.Text = "kopiuj";
            this.cmiKopiujNetto.Click += new System.EventHandler(this.cmiKopiujNetto_Click);
            // 
            // pageRemKom
            // 
            this.pageRemKom.Controls.Add(this.panel1);
            this.pageRemKom.Controls.Add(this.panArtKomis);
            this.pageRemKom.Location = new System.Drawing.Point(4, 22);
            this.pageRemKom.Name = "pageRemKom";
            this.pageRemKom.Padding = new System.Windows.Forms.Padding(3);
            this.pageRemKom.Size = new System.Drawing.Size(1149, 615);
            this.pageRemKom.TabIndex = 3;
            this.pageRemKom.Text = "Remanent Komis";
            this.pageRemKom.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tvArtykulKomis);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 69);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1143, 543);
            this.panel1.TabIndex = 1;
            // 
            // tvArtykulKomis
            // 
            this.tvArtykulKomis.BackColorAlternating = System.Drawing.Color.AliceBlue;
            this.tvArtykulKomis.DefaultItemHeight = 20;
            this.tvArtykulKomis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvArtykulKomis.FilterStronicowanieObslugaWewnetrzna = false;
            this.tvArtykulKomis.FilterTextBox = null;
            this.tvArtykulKomis.GridLineColor = System.Drawing.Color.Silver;
            this.tvArtykulKomis.GridLines = SelroTro.Komponenty.TreeList.GridLines.Vertical;
            this.tvArtykulKomis.InactiveColors = false;
            this.tvArtykulKomis.ItemContextMenu = this.cmArtCz;
            this.tvArtykulKomis.Location = new System.Drawing.Point(0, 0);
            this.tvArtykulKomis.MultipleColumnSort = true;
            this.tvArtykulKomis.Name = "tvArtykulKomis";
            this.tvArtykulKomis.RozmiarStrony = 50;
            this.tvArtykulKomis.Size = new System.Drawing.Size(1143, 543);
            this.tvArtykulKomis.Stronicowanie = true;
            this.tvArtykulKomis.TabIndex = 5;
            this.tvArtykulKomis.ToolTipNaCalejKolumnie = false;
            this.tvArtykulKomis.VScrollBarValue = 0;
            // 
            // panArtKomis
            // 
            this.panArtKomis.Controls.Add(this.label2);
            this.panArtKomis.Controls.Add(this.cbTylkoNiezeroweKomis);
            this.panArtKomis.Controls.Add(this.rbTylkoNiepoliczoneKomis);
            this.panArtKomis.Controls.Add(this.rbTylkoRozniceKomis);
            this.panArtKomis.Controls.Add(this.edFiltrKomis);
            this.panArtKomis.Controls.Add(this.rbWszystkieKomis);
            this.panArtKomis.Controls.Add(this.filterTextBox1);
            this.panArtKomis.Controls.Add(this.label3);
            this.panArtKomis.Controls.Add(this.cbMagazynKomis);
            this.panArtKomis.Dock = System.Windows.Forms.DockStyle.Top;
            this.panArtKomis.Location = new System.Drawing.Point(3, 3);
            this.panArtKomis.Name = "panArtKomis";
            this.panArtKomis.Size = new System.Drawing.Size(1143, 66);
            this.panArtKomis.TabIndex = 0;
            this.panArtKomis.TabStop = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(158, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "magazyn";
            // 
            // cbTylkoNiezeroweKomis
            // 
            this.cbTylkoNiezeroweKomis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTylkoNiezeroweKomis.AutoSize = true;
            this.cbTylkoNiezeroweKomis.Location = new System.Drawing.Point(25, 13);
            this.cbTylkoNiezeroweKomis.Name = "cbTylkoNiezeroweKomis";
            this.cbTylkoNiezeroweKomis.Size = new System.Drawing.Size(103, 17);
            this.cbTylkoNiezeroweKomis.TabIndex = 18;
            this.cbTylkoNiezeroweKomis.Text = "Tylko niezerowe";
            this.cbTylkoNiezeroweKomis.UseVisualStyleBackColor = true;
            this.cbTylkoNiezeroweKomis.CheckedChanged += new System.EventHandler(this.cbTylkoNiezeroweKomis_CheckedChanged);
            // 
            // rbTylkoNiepoliczoneKomis
            // 
            this.rbTylkoNiepoliczoneKomis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbTylkoNiepoliczoneKomis.AutoSize = true;
            this.rbTylkoNiepoliczoneKomis.Location = new System.Drawing.Point(371, 11);
            this.rbTylkoNiepoliczoneKomis.Name = "rbTylkoNiepoliczoneKomis";
            this.rbTylkoNiepoliczoneKomis.Size = new System.Drawing.Size(113, 17);
            this.rbTylkoNiepoliczoneKomis.TabIndex = 16;
            this.rbTylkoNiepoliczoneKomis.Text = "Tylko niepoliczone";
            this.rbTylkoNiepoliczoneKomis.UseVisualStyleBackColor = true;
            this.rbTylkoNiepoliczoneKomis.CheckedChanged += new System.EventHandler(this.rbTylkoNiepoliczoneKomis_CheckedChanged);
            // 
            // rbTylkoRozniceKomis
            // 
            this.rbTylkoRozniceKomis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbTylkoRozniceKomis.AutoSize = true;
            this.rbTylkoRozniceKomis.Location = new System.Drawing.Point(265, 11);
            this.rbTylkoRozniceKomis.Name = "rbTylkoRozniceKomis";
            this.rbTylkoRozniceKomis.Size = new System.Drawing.Size(88, 17);
            this.rbTylkoRozniceKomis.TabIndex = 15;
            this.rbTylkoRozniceKomis.Text = "Tylko różnice";
            this.rbTylkoRozniceKomis.UseVisualStyleBackColor = true;
            this.rbTylkoRozniceKomis.CheckedChanged += new System.EventHandler(this.rbTylkoRozniceKomis_CheckedChanged);
            // 
            // edFiltrKomis
            // 
            this.edFiltrKomis.Location = new System.Drawing.Point(1, 10);
            this.edFiltrKomis.Name = "edFiltrKomis";
            this.edFiltrKomis.Size = new System.Drawing.Size(132, 20);
            this.edFiltrKomis.TabIndex = 10;
            // 
            // rbWszystkieKomis
            // 
            this.rbWszystkieKomis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbWszystkieKomis.AutoSize = true;
            this.rbWszystkieKomis.Checked = true;
            this.rbWszystkieKomis.Location = new System.Drawing.Point(165, 12);
            this.rbWszystkieKomis.Name = "rbWszystkieKomis";
            this.rbWszystkieKomis.Size = new System.Drawing.Size(73, 17);
            this.rbWszystkieKomis.TabIndex = 14;
            this.rbWszystkieKomis.TabStop = true;
            this.rbWszystkieKomis.Text = "Wszystkie";
            this.rbWszystkieKomis.UseVisualStyleBackColor = true;
            this.rbWszystkieKomis.CheckedChanged += new System.EventHandler(this.rbWszystkieKomis_CheckedChanged);
            // 
            // filterTextBox1
            // 
            this.filterTextBox1.Location = new System.Drawing.Point(11, 13);
            this.filterTextBox1.Name = "filterTextBox1";
            this.filterTextBox1.SelectionStart = 0;
            this.filterTextBox1.Size = new System.Drawing.Size(142, 20);
            this.filterTextBox1.TabIndex = 12;
            this.filterTextBox1.ToolTipEraseText = null;
            this.filterTextBox1.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(403, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Tylko różnice";
            this.label3.Visible = false;
            // 
            // cbMagazynKomis
            // 
            this.cbMagazynKomis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMagazynKomis.FormattingEnabled = true;
            this.cbMagazynKomis.Location = new System.Drawing.Point(216, 10);
            this.cbMagazynKomis.Name = "cbMagazynKomis";
            this.cbMagazynKomis.Size = new System.Drawing.Size(146, 21);
            this.cbMagazynKomis.TabIndex = 9;
            this.cbMagazynKomis.SelectedIndexChanged += new System.EventHandler(this.cbMagazynKomis_SelectedIndexChanged);
            // 
            // lbFiltrCz
            // 
            this.lbFiltrCz.AutoSize = true;
            this.lbFiltrCz.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbFiltrCz.ForeColor = System.Drawing.Color.Blue;
            this.lbFiltrCz.Location = new System.Drawing.Point(501, 13);
            this.lbFiltrCz.Name = "lbFiltrCz";
            this.lbFiltrCz.Size = new System.Drawing.Size(78, 13);
            this.lbFiltrCz.TabIndex = 17;
            this.lbFiltrCz.Text = "Filtr aktywny";
            this.lbFiltrCz.Visible = false;
            // 
            // lbOdswiez
            // 
            this.lbOdswiez.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbOdswiez.AutoSize = true;
            this.lbOdswiez.Location = new System.Drawing.Point(15, 691);
            this.lbOdswiez.Name = "lbOdswiez";
            this.lbOdswiez.Size = new System.Drawing.Size(35, 13);
            this.lbOdswiez.TabIndex = 5;
            this.lbOdswiez.Text = "label1";
            // 
            // timOdswiez
            // 
            this.timOdswiez.Interval = 10000;
            this.timOdswiez.Tick += new System.EventHandler(this.timOdswiez_Tick);
            // 
            // timKlawisz
            // 
            this.timKlawisz.Interval = 200;
            this.timKlawisz.Tick += new System.EventHandler(this.timKlawisz_Tick);
            // 
            // btLokalizacje
            // 
            this.btLokalizacje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btLokalizacje.Location = new System.Drawing.Point(977, 683);
            this.btLokalizacje.Name = "btLokalizacje";
            this.btLokalizacje.Size = new System.Drawing.Size(88, 23);
            this.btLokalizacje.TabIndex = 6;
            this.btLokalizacje.Text = "Lokalizacje";
            this.btLokalizacje.UseVisualStyleBackColor = true;
            this.btLokalizacje.Visible = false;
            this.btLokalizacje.Click += new System.EventHandler(this.btLokalizacje_Click);
            // 
            // FmRemanentRynek
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1181, 718);
            this.Controls.Add(this.btLokalizacje);
            this.Controls.Add(this.lbOdswiez);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btZamknij);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FmRemanentRynek";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FmRemanentRynek";
            this.Shown += new System.EventHandler(this.FmRemanent_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FmRemanent_KeyDown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.cmArt.ResumeLayout(false);
            this.cmArtCz.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.pageRem.ResumeLayout(false);
            this.panArt.ResumeLayout(false);
            this.panArt.PerformLayout();
            this.panSkan.ResumeLayout(false);
            this.panSkan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edIloscSkan)).EndInit();
            this.pageRemCz.ResumeLayout(false);
            this.panArtCz.ResumeLayout(false);
            this.panArtCz.PerformLayout();
            this.splitArtykulyZamienniki.Panel1.ResumeLayout(false);
            this.splitArtykulyZamienniki.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitArtykulyZamienniki)).EndInit();
            this.splitArtykulyZamienniki.ResumeLayout(false);
            this.splitZamienniki.Panel1.ResumeLayout(false);
            this.splitZamienniki.Panel1.PerformLayout();
            this.splitZamienniki.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitZamienniki)).EndInit();
            this.splitZamienniki.ResumeLayout(false);
            this.pageDok.ResumeLayout(false);
            this.pageDok.PerformLayout();
            this.cmDok.ResumeLayout(false);
            this.pageRemKom.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panArtKomis.ResumeLayout(false);
            this.panArtKomis.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
