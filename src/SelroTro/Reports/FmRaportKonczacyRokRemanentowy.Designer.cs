namespace SelroTro.Reports
{
	partial class FmRaportKonczacyRokRemanentowy
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmRaportKonczacyRokRemanentowy));
			this.gbKolumny = new System.Windows.Forms.GroupBox();
			this.btWDol = new System.Windows.Forms.Button();
			this.btDoGory = new System.Windows.Forms.Button();
			this.btUsunZalWszystkie = new System.Windows.Forms.Button();
			this.btDodajZalWszystkie = new System.Windows.Forms.Button();
			this.TreeViewSelectedColumns = new SelroTro.Komponenty.TreeList.ContainerListView();
			this.btUsunZalezny = new System.Windows.Forms.Button();
			this.btDodajZalezny = new System.Windows.Forms.Button();
			this.TreeViewAvailableColumns = new SelroTro.Komponenty.TreeList.ContainerListView();
			this.cbAddCompanyName = new System.Windows.Forms.CheckBox();
			this.cbAddSummary = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbPZPrice = new System.Windows.Forms.RadioButton();
			this.rbAveragePrice = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rbPDF = new System.Windows.Forms.RadioButton();
			this.rbCSV = new System.Windows.Forms.RadioButton();
			this.rbXLSX = new System.Windows.Forms.RadioButton();
			this.btGenerate = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.ddListWarehouse = new System.Windows.Forms.ComboBox();
			this.ddListBranch = new System.Windows.Forms.ComboBox();
			this.cbBranch = new System.Windows.Forms.CheckBox();
			this.cbWarehouse = new System.Windows.Forms.CheckBox();
			this.gbKolumny.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbKolumny
			// 
			this.gbKolumny.Controls.Add(this.btWDol);
			this.gbKolumny.Controls.Add(this.btDoGory);
			this.gbKolumny.Controls.Add(this.btUsunZalWszystkie);
			this.gbKolumny.Controls.Add(this.btDodajZalWszystkie);
			this.gbKolumny.Controls.Add(this.TreeViewSelectedColumns);
			this.gbKolumny.Controls.Add(this.btUsunZalezny);
			this.gbKolumny.Controls.Add(this.btDodajZalezny);
			this.gbKolumny.Controls.Add(this.TreeViewAvailableColumns);
			this.gbKolumny.Location = new System.Drawing.Point(12, 125);
			this.gbKolumny.Name = "gbKolumny";
			this.gbKolumny.Size = new System.Drawing.Size(715, 369);
			this.gbKolumny.TabIndex = 18;
			this.gbKolumny.TabStop = false;
			this.gbKolumny.Text = "Wybór kolumn";
			// 
			// btWDol
			// 
			this.btWDol.Image = ((System.Drawing.Image)(resources.GetObject("btWDol.Image")));
			this.btWDol.Location = new System.Drawing.Point(680, 156);
			this.btWDol.Name = "btWDol";
			this.btWDol.Size = new System.Drawing.Size(29, 29);
			this.btWDol.TabIndex = 7;
			this.btWDol.UseVisualStyleBackColor = true;
			this.btWDol.Click += new System.EventHandler(this.btWDol_Click);
			// 
			// btDoGory
			// 
			this.btDoGory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btDoGory.Image = ((System.Drawing.Image)(resources.GetObject("btDoGory.Image")));
			this.btDoGory.Location = new System.Drawing.Point(680, 121);
			this.btDoGory.Name = "btDoGory";
			this.btDoGory.Size = new System.Drawing.Size(29, 29);
			this.btDoGory.TabIndex = 6;
			this.btDoGory.UseVisualStyleBackColor = true;
			this.btDoGory.Click += new System.EventHandler(this.btDoGory_Click);
			// 
			// btUsunZalWszystkie
			// 
			this.btUsunZalWszystkie.Image = ((System.Drawing.Image)(resources.GetObject("btUsunZalWszystkie.Image")));
			this.btUsunZalWszystkie.Location = new System.Drawing.Point(333, 191);
			this.btUsunZalWszystkie.Name = "btUsunZalWszystkie";
			this.btUsunZalWszystkie.Size = new System.Drawing.Size(29, 29);
			this.btUsunZalWszystkie.TabIndex = 4;
			this.btUsunZalWszystkie.UseVisualStyleBackColor = true;
			this.btUsunZalWszystkie.Click += new System.EventHandler(this.btUsunZalWszystkie_Click);
			// 
			// btDodajZalWszystkie
			// 
			this.btDodajZalWszystkie.Image = ((System.Drawing.Image)(resources.GetObject("btDodajZalWszystkie.Image")));
			this.btDodajZalWszystkie.Location = new System.Drawing.Point(333, 86);
			this.btDodajZalWszystkie.Name = "btDodajZalWszystkie";
			this.btDodajZalWszystkie.Size = new System.Drawing.Size(29, 29);
			this.btDodajZalWszystkie.TabIndex = 1;
			this.btDodajZalWszystkie.UseVisualStyleBackColor = true;
			this.btDodajZalWszystkie.Click += new System.EventHandler(this.btDodajZalWszystkie_Click);
			// 
			// TreeViewSelectedColumns
			// 
			this.TreeViewSelectedColumns.AllowColumnReorder = true;
			this.TreeViewSelectedColumns.AllowDrop = true;
			this.TreeViewSelectedColumns.AllowMultiSelect = true;
			this.TreeViewSelectedColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.TreeViewSelectedColumns.BackColorAlternating = System.Drawing.Color.AliceBlue;
			this.TreeViewSelectedColumns.ColumnSortColor = System.Drawing.Color.Transparent;
			this.TreeViewSelectedColumns.DefaultItemHeight = 20;
			this.TreeViewSelectedColumns.FilterStronicowanieObslugaWewnetrzna = false;
			this.TreeViewSelectedColumns.FilterTextBox = null;
			this.TreeViewSelectedColumns.GridLineColor = System.Drawing.Color.Gainsboro;
			this.TreeViewSelectedColumns.GridLines = SelroTro.Komponenty.TreeList.GridLines.Both;
			this.TreeViewSelectedColumns.InactiveColors = false;
			this.TreeViewSelectedColumns.Location = new System.Drawing.Point(366, 19);
			this.TreeViewSelectedColumns.Name = "TreeViewSelectedColumns";
			this.TreeViewSelectedColumns.RozmiarStrony = 50;
			this.TreeViewSelectedColumns.Size = new System.Drawing.Size(311, 344);
			this.TreeViewSelectedColumns.TabIndex = 5;
			this.TreeViewSelectedColumns.ToolTipNaCalejKolumnie = false;
			this.TreeViewSelectedColumns.VScrollBarValue = 0;
			// 
			// btUsunZalezny
			// 
			this.btUsunZalezny.Image = ((System.Drawing.Image)(resources.GetObject("btUsunZalezny.Image")));
			this.btUsunZalezny.Location = new System.Drawing.Point(333, 156);
			this.btUsunZalezny.Name = "btUsunZalezny";
			this.btUsunZalezny.Size = new System.Drawing.Size(29, 29);
			this.btUsunZalezny.TabIndex = 3;
			this.btUsunZalezny.UseVisualStyleBackColor = true;
			this.btUsunZalezny.Click += new System.EventHandler(this.btUsunZalezny_Click);
			// 
			// btDodajZalezny
			// 
			this.btDodajZalezny.Image = ((System.Drawing.Image)(resources.GetObject("btDodajZalezny.Image")));
			this.btDodajZalezny.Location = new System.Drawing.Point(333, 121);
			this.btDodajZalezny.Name = "btDodajZalezny";
			this.btDodajZalezny.Size = new System.Drawing.Size(29, 29);
			this.btDodajZalezny.TabIndex = 2;
			this.btDodajZalezny.UseVisualStyleBackColor = true;
			this.btDodajZalezny.Click += new System.EventHandler(this.btDodajZalezny_Click);
			// 
			// TreeViewAvailableColumns
			// 
			this.TreeViewAvailableColumns.AllowDrop = true;
			this.TreeViewAvailableColumns.AllowMultiSelect = true;
			this.TreeViewAvailableColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.TreeViewAvailableColumns.BackColorAlternating = System.Drawing.Color.AliceBlue;
			this.TreeViewAvailableColumns.ColumnSortColor = System.Drawing.Color.Transparent;
			this.TreeViewAvailableColumns.DefaultItemHeight = 20;
			this.TreeViewAvailableColumns.FilterStronicowanieObslugaWewnetrzna = false;
			this.TreeViewAvailableColumns.FilterTextBox = null;
			this.TreeViewAvailableColumns.GridLineColor = System.Drawing.Color.Gainsboro;
			this.TreeViewAvailableColumns.GridLines = SelroTro.Komponenty.TreeList.GridLines.Both;
			this.TreeViewAvailableColumns.InactiveColors = false;
			this.TreeViewAvailableColumns.Location = new System.Drawing.Point(6, 19);
			this.TreeViewAvailableColumns.Name = "TreeViewAvailableColumns";
			this.TreeViewAvailableColumns.RozmiarStrony = 50;
			this.TreeViewAvailableColumns.Size = new System.Drawing.Size(325, 344);
			this.TreeViewAvailableColumns.TabIndex = 0;
			this.TreeViewAvailableColumns.ToolTipNaCalejKolumnie = false;
			this.TreeViewAvailableColumns.VScrollBarValue = 0;
			// 
			// cbAddCompanyName
			// 
			this.cbAddCompanyName.AutoSize = true;
			this.cbAddCompanyName.Location = new System.Drawing.Point(6, 19);
			this.cbAddCompanyName.Name = "cbAddCompanyName";
			this.cbAddCompanyName.Size = new System.Drawing.Size(112, 17);
			this.cbAddCompanyName.TabIndex = 8;
			this.cbAddCompanyName.Text = "Dodaj nazwę firmy";
			this.cbAddCompanyName.UseVisualStyleBackColor = true;
			// 
			// cbAddSummary
			// 
			this.cbAddSummary.AutoSize = true;
			this.cbAddSummary.Location = new System.Drawing.Point(6, 42);
			this.cbAddSummary.Name = "cbAddSummary";
			this.cbAddSummary.Size = new System.Drawing.Size(128, 17);
			this.cbAddSummary.TabIndex = 19;
			this.cbAddSummary.Text = "Dodaj podsumowanie";
			this.cbAddSummary.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rbPZPrice);
			this.groupBox1.Controls.Add(this.rbAveragePrice);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(164, 70);
			this.groupBox1.TabIndex = 25;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Rodzaj raportu";
			// 
			// rbPZPrice
			// 
			this.rbPZPrice.AutoSize = true;
			this.rbPZPrice.Location = new System.Drawing.Point(21, 42);
			this.rbPZPrice.Name = "rbPZPrice";
			this.rbPZPrice.Size = new System.Drawing.Size(105, 17);
			this.rbPZPrice.TabIndex = 1;
			this.rbPZPrice.TabStop = true;
			this.rbPZPrice.Text = "Ceny według PZ";
			this.rbPZPrice.UseVisualStyleBackColor = true;
			// 
			// rbAveragePrice
			// 
			this.rbAveragePrice.AutoSize = true;
			this.rbAveragePrice.Location = new System.Drawing.Point(21, 19);
			this.rbAveragePrice.Name = "rbAveragePrice";
			this.rbAveragePrice.Size = new System.Drawing.Size(126, 17);
			this.rbAveragePrice.TabIndex = 0;
			this.rbAveragePrice.TabStop = true;
			this.rbAveragePrice.Text = "Ceny średnie ważone";
			this.rbAveragePrice.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.rbPDF);
			this.groupBox2.Controls.Add(this.rbCSV);
			this.groupBox2.Controls.Add(this.rbXLSX);
			this.groupBox2.Location = new System.Drawing.Point(363, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(107, 70);
			this.groupBox2.TabIndex = 26;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Format";
			// 
			// rbPDF
			// 
			this.rbPDF.AutoSize = true;
			this.rbPDF.Location = new System.Drawing.Point(61, 19);
			this.rbPDF.Name = "rbPDF";
			this.rbPDF.Size = new System.Drawing.Size(40, 17);
			this.rbPDF.TabIndex = 2;
			this.rbPDF.TabStop = true;
			this.rbPDF.Text = "pdf";
			this.rbPDF.UseVisualStyleBackColor = true;
			this.rbPDF.Visible = false;
			// 
			// rbCSV
			// 
			this.rbCSV.AutoSize = true;
			this.rbCSV.Location = new System.Drawing.Point(6, 42);
			this.rbCSV.Name = "rbCSV";
			this.rbCSV.Size = new System.Drawing.Size(42, 17);
			this.rbCSV.TabIndex = 1;
			this.rbCSV.TabStop = true;
			this.rbCSV.Text = "csv";
			this.rbCSV.UseVisualStyleBackColor = true;
			// 
			// rbXLSX
			// 
			this.rbXLSX.AutoSize = true;
			this.rbXLSX.Location = new System.Drawing.Point(6, 19);
			this.rbXLSX.Name = "rbXLSX";
			this.rbXLSX.Size = new System.Drawing.Size(42, 17);
			this.rbXLSX.TabIndex = 0;
			this.rbXLSX.TabStop = true;
			this.rbXLSX.Text = "xlsx";
			this.rbXLSX.UseVisualStyleBackColor = true;
			// 
			// btGenerate
			// 
			this.btGenerate.Location = new System.Drawing.Point(623, 93);
			this.btGenerate.Name = "btGenerate";
			this.btGenerate.Size = new System.Drawing.Size(104, 26);
			this.btGenerate.TabIndex = 27;
			this.btGenerate.Text = "Utwórz raport";
			this.btGenerate.UseVisualStyleBackColor = true;
			this.btGenerate.Click += new System.EventHandler(this.btGenerate_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.cbAddCompanyName);
			this.groupBox3.Controls.Add(this.cbAddSummary);
			this.groupBox3.Location = new System.Drawing.Point(191, 12);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(158, 70);
			this.groupBox3.TabIndex = 27;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Opcje dodatkowe";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.ddListWarehouse);
			this.groupBox4.Controls.Add(this.ddListBranch);
			this.groupBox4.Controls.Add(this.cbBranch);
			this.groupBox4.Controls.Add(this.cbWarehouse);
			this.groupBox4.Location = new System.Drawing.Point(487, 12);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(240, 70);
			this.groupBox4.TabIndex = 28;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Filia / Magazyn";
			// 
			// ddListWarehouse
			// 
			this.ddListWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddListWarehouse.Enabled = false;
			this.ddListWarehouse.FormattingEnabled = true;
			this.ddListWarehouse.Location = new System.Drawing.Point(81, 42);
			this.ddListWarehouse.Name = "ddListWarehouse";
			this.ddListWarehouse.Size = new System.Drawing.Size(140, 21);
			this.ddListWarehouse.TabIndex = 21;
			// 
			// ddListBranch
			// 
			this.ddListBranch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddListBranch.Enabled = false;
			this.ddListBranch.FormattingEnabled = true;
			this.ddListBranch.Location = new System.Drawing.Point(81, 17);
			this.ddListBranch.Name = "ddListBranch";
			this.ddListBranch.Size = new System.Drawing.Size(140, 21);
			this.ddListBranch.TabIndex = 20;
			// 
			// cbBranch
			// 
			this.cbBranch.AutoSize = true;
			this.cbBranch.Location = new System.Drawing.Point(6, 20);
			this.cbBranch.Name = "cbBranch";
			this.cbBranch.Size = new System.Drawing.Size(44, 17);
			this.cbBranch.TabIndex = 8;
			this.cbBranch.Text = "Filia";
			this.cbBranch.UseVisualStyleBackColor = true;
			this.cbBranch.CheckedChanged += new System.EventHandler(this.cbBranch_CheckedChanged);
			// 
			// cbWarehouse
			// 
			this.cbWarehouse.AutoSize = true;
			this.cbWarehouse.Location = new System.Drawing.Point(6, 44);
			this.cbWarehouse.Name = "cbWarehouse";
			this.cbWarehouse.Size = new System.Drawing.Size(69, 17);
			this.cbWarehouse.TabIndex = 19;
			this.cbWarehouse.Text = "Magazyn";
			this.cbWarehouse.UseVisualStyleBackColor = true;
			this.cbWarehouse.CheckedChanged += new System.EventHandler(this.cbWarehouse_CheckedChanged);
			// 
			// FmRaportKonczacyRokRemanentowy
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(744, 505);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.btGenerate);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.gbKolumny);
			this.Name = "FmRaportKonczacyRokRemanentowy";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Raport na koniec roku remanentowy";
			this.gbKolumny.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox gbKolumny;
		private System.Windows.Forms.Button btWDol;
		private System.Windows.Forms.Button btDoGory;
		private System.Windows.Forms.Button btUsunZalWszystkie;
		private System.Windows.Forms.Button btDodajZalWszystkie;
		private SelroTro.Komponenty.TreeList.ContainerListView TreeViewSelectedColumns;
		private System.Windows.Forms.Button btUsunZalezny;
		private System.Windows.Forms.Button btDodajZalezny;
		private SelroTro.Komponenty.TreeList.ContainerListView TreeViewAvailableColumns;
		private System.Windows.Forms.CheckBox cbAddCompanyName;
		private System.Windows.Forms.CheckBox cbAddSummary;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rbPZPrice;
		private System.Windows.Forms.RadioButton rbAveragePrice;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rbPDF;
		private System.Windows.Forms.RadioButton rbCSV;
		private System.Windows.Forms.RadioButton rbXLSX;
		private System.Windows.Forms.Button btGenerate;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.ComboBox ddListWarehouse;
		private System.Windows.Forms.ComboBox ddListBranch;
		private System.Windows.Forms.CheckBox cbBranch;
		private System.Windows.Forms.CheckBox cbWarehouse;
	}
}
