/*
 * A modal filter dialog that builds a condition fragment from its ticked checkboxes and hands it
 * back through the public fields filtr and data_dodania, together with DialogResult. Apply checks
 * the inputs, assembles the fragment and returns OK. Disable clears the inputs and both fields and
 * returns Ignore. Cancel returns Cancel and leaves both fields as they were. Each checkbox handler
 * enables or disables its own input, and the constructor calls them once so the inputs start in
 * step with their boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SelroTro.Ogolne;
using SelroTro.ObiektyDanych;

namespace SelroTro.RemanentRynek
{
    public class FmFiltrMigawka : Form
    {
        //teksty
        CLKomunikaty Teksty;

        //filtr
        public string filtr = "";
        //data
        public DateTime data_dodania;

        private System.ComponentModel.IContainer components;
        private Button btZastosuj;
        private Button btWylaczFiltr;
        private Button btAnuluj;
        private GroupBox groupBox1;
        private Panel panFiltr;
        private TextBox edLokalizacja;
        private CheckBox cbData;
        private DateTimePicker edData;
        private CheckBox cbLokalizacja;
        private CheckBox cbPrefiks;
        private CheckBox cbNazwa;
        private TextBox edPrefiks;
        private TextBox edNazwa;
        private TextBox edRegal;
        private CheckBox cbRegal;
        private ComboBox edUzytkownik;
        private CheckBox cbUzytkownik;


        public FmFiltrMigawka( )
        {
            InitializeComponent();

            //teksty
            Teksty = new CLKomunikaty( );

            //nazwy kontrolek
            this.Text = Teksty.ZwrocTekst( 1914 );
            btAnuluj.Text = ProfiResource.Anuluj;
            btZastosuj.Text = Teksty.ZwrocTekst( 1915 );
            btWylaczFiltr.Text = Teksty.ZwrocTekst( 1916 );
            cbPrefiks.Text = Teksty.ZwrocTekst( 140 );
            cbLokalizacja.Text = Teksty.ZwrocTekst( 687 );
            cbNazwa.Text = ProfiResource.Nazwa;
            cbData.Text = Teksty.ZwrocTekst( 1892 );
            cbUzytkownik.Text = Teksty.ZwrocTekst( 133 );
            cbRegal.Visible = false;
            edRegal.Visible = false;
            panFiltr.Top = edRegal.Top;

            // The shelf row is hidden and the panel moved up into its place, so the form shrinks
            // by that row's height (20 pixels as designed); the buttons are bottom-anchored and
            // move up with it.
            this.Height -= edRegal.Height;

            //wyłaczam pola
            cbData_CheckedChanged( null, null );
            // The handlers read only their checkbox, so null arguments work; nothing is ticked
            // yet, so every input starts disabled.
            cbRegal_CheckedChanged( null, null );
            cbLokalizacja_CheckedChanged( null, null );
            cbNazwa_CheckedChanged( null, null );
            cbPrefiks_CheckedChanged( null, null );
            cbUzytkownik_CheckedChanged( null, null );
        }

        private void btAnuluj_Click( object sender, EventArgs e )
        {
            DialogResult = DialogResult.Cancel;

            Close( );
        }

        private void btZastosuj_Click( object sender, EventArgs e )
        {
            if( cbLokalizacja.Checked )
            {
                if( edLokalizacja.Text.Trim( ) == "" || edLokalizacja.Text.Trim( ) == "*" )
                {
                    Teksty.Uwaga( 900 );

                    this.ActiveControl = edLokalizacja;

                    return;
                }
            }

            // At least two characters after trimming, so "A" is rejected.
            if( cbPrefiks.Checked == true && edPrefiks.Text.Trim( ).Length < 2 )
            {
                //podaj prefiks
                Teksty.Uwaga( 901 );

                this.ActiveControl = edPrefiks;

                return;
            }

            if( cbNazwa.Checked )
            {
                // The length check alone already rejects "" and "*", since both are shorter than
                // three characters.
                if( edNazwa.Text.Trim( ) == "" || edNazwa.Text.Trim( ) == "*" || edNazwa.Text.Trim( ).Length < 3 )
                {
                    Teksty.Uwaga( 902 );

                    this.ActiveControl = edNazwa;

                    return;
                }
            }

            // "1=1" lets every clause begin with " and " whichever boxes are ticked; with none
            // ticked the result is " and (1=1 )".
            filtr = " and (1=1 ";

            if( cbLokalizacja.Checked )
                filtr += " and strefa_rem like '" + edLokalizacja.Text.Replace( "'", "''" ) + "'";

            if( cbRegal.Checked )
                filtr += " and regal_rem='" + edRegal.Text.Replace( "'", "''" ) + "'";

            if( cbPrefiks.Checked )
                filtr += " and prefiks_rem in ('" + edPrefiks.Text.Replace( "'", "''" ).Replace( " ", "" ).Replace( ",", "','" ) + "') ";

            if( cbNazwa.Checked )
                filtr += " and nazwa_rem like '" + edNazwa.Text.Replace( "'", "''" ).Replace( "*", "%" ) + "'";

            if( cbUzytkownik.Checked )
                filtr += " and rs.uzyt_id=" + ( ( int )edUzytkownik.SelectedValue ).ToString( );

            filtr += ")";

            // The date stays outside the fragment; only its day part is kept.
            if( cbData.Checked == true )
                data_dodania = edData.Value.Date;
            else
                data_dodania = System.DateTime.MinValue;

            DialogResult = DialogResult.OK;

            Close( );
        }

        private void btWylaczFiltr_Click( object sender, EventArgs e )
        {
            // Clears the fields so a reopened instance starts empty; the chosen user stays, but
            // it is only used again when its box is ticked.
            cbRegal.Checked = false;
            edRegal.Text = "";

            cbLokalizacja.Checked = false;
            edLokalizacja.Text = "";

            cbPrefiks.Checked = false;
            edPrefiks.Text = "";

            cbNazwa.Checked = false;
            edNazwa.Text = "";

            cbData.Checked = false;

            cbUzytkownik.Checked = false;

            filtr = "";
            data_dodania = System.DateTime.MinValue;

            // Ignore lets the caller tell "filter switched off" apart from Cancel.
            DialogResult = DialogResult.Ignore;

            Close( );
        }

        private void cbRegal_CheckedChanged( object sender, EventArgs e )
        {
            if( cbRegal.Checked == true )
                edRegal.Enabled = true;
            else
                edRegal.Enabled = false;
        }

        private void cbLokalizacja_CheckedChanged( object sender, EventArgs e )
        {
            if( cbLokalizacja.Checked == true )
                edLokalizacja.Enabled = true;
            else
                edLokalizacja.Enabled = false;
        }

        private void cbPrefiks_CheckedChanged( object sender, EventArgs e )
        {
            if( cbPrefiks.Checked == true )
                edPrefiks.Enabled = true;
            else
                edPrefiks.Enabled = false;
        }

        private void cbNazwa_CheckedChanged( object sender, EventArgs e )
        {
            if( cbNazwa.Checked == true )
                edNazwa.Enabled = true;
            else
                edNazwa.Enabled = false;
        }

        private void cbData_CheckedChanged( object sender, EventArgs e )
        {
            if( cbData.Checked == true )
                edData.Enabled = true;
            else
                edData.Enabled = false;
        }

        private void cbUzytkownik_CheckedChanged( object sender, EventArgs e )
        {
            if( cbUzytkownik.Checked == true )
            {
                edUzytkownik.Enabled = true;

                // The user list is loaded only on the first tick; later ticks reuse the items
                // already bound.
                if( edUzytkownik.Items.Count == 0 )
                {
                    edUzytkownik.DataSource = new BindingSource( Uzytkownicy.ZwrocUzytkownikow( ), null );
                    // Entries are shown by their Value and return their Key as SelectedValue.
                    edUzytkownik.DisplayMember = "Value";
                    edUzytkownik.ValueMember = "Key";
                }
            }
            else
                edUzytkownik.Enabled = false;
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The shelf row sits at the top of the group box and panFiltr holds the other rows from
        /// y=47; the constructor hides that row and moves the panel up.
        /// </summary>
        private void InitializeComponent( )
        {
            this.btZastosuj = new Button( );
            this.btWylaczFiltr = new Button( );
            this.btAnuluj = new Button( );
            this.groupBox1 = new GroupBox( );
            this.panFiltr = new Panel( );
            this.edLokalizacja = new TextBox( );
            this.cbData = new CheckBox( );
            this.edData = new DateTimePicker( );
            this.cbLokalizacja = new CheckBox( );
            this.cbPrefiks = new CheckBox( );
            this.cbNazwa = new CheckBox( );
            this.edPrefiks = new TextBox( );
            this.edNazwa = new TextBox( );
            this.edRegal = new TextBox( );
            this.cbRegal = new CheckBox( );
            this.cbUzytkownik = new CheckBox( );
            this.edUzytkownik = new ComboBox( );
            this.groupBox1.SuspendLayout( );
            this.panFiltr.SuspendLayout( );
            this.SuspendLayout( );
            //
            // btZastosuj
            //
            this.btZastosuj.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btZastosuj.Location = new Point( 127, 226 );
            this.btZastosuj.Name = "btZastosuj";
            this.btZastosuj.Size = new Size( 97, 23 );
            this.btZastosuj.TabIndex = 0;
            this.btZastosuj.Text = "Zastosuj filtr";
            this.btZastosuj.UseVisualStyleBackColor = true;
            this.btZastosuj.Click += new EventHandler( this.btZastosuj_Click );
            //
            // btWylaczFiltr
            //
            this.btWylaczFiltr.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btWylaczFiltr.Location = new Point( 24, 226 );
            this.btWylaczFiltr.Name = "btWylaczFiltr";
            this.btWylaczFiltr.Size = new Size( 97, 23 );
            this.btWylaczFiltr.TabIndex = 1;
            this.btWylaczFiltr.Text = "Wyłącz filtr";
            this.btWylaczFiltr.UseVisualStyleBackColor = true;
            this.btWylaczFiltr.Click += new EventHandler( this.btWylaczFiltr_Click );
            //
            // btAnuluj
            //
            this.btAnuluj.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btAnuluj.Location = new Point( 230, 226 );
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new Size( 97, 23 );
            this.btAnuluj.TabIndex = 2;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Click += new EventHandler( this.btAnuluj_Click );
            //
            // groupBox1
            //
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add( this.panFiltr );
            this.groupBox1.Controls.Add( this.edRegal );
            this.groupBox1.Controls.Add( this.cbRegal );
            this.groupBox1.Location = new Point( 12, 12 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size( 315, 208 );
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            //
            // panFiltr
            //
            this.panFiltr.Controls.Add( this.edUzytkownik );
            this.panFiltr.Controls.Add( this.cbUzytkownik );
            this.panFiltr.Controls.Add( this.edLokalizacja );
            this.panFiltr.Controls.Add( this.cbData );
            this.panFiltr.Controls.Add( this.edData );
            this.panFiltr.Controls.Add( this.cbLokalizacja );
            this.panFiltr.Controls.Add( this.cbPrefiks );
            this.panFiltr.Controls.Add( this.cbNazwa );
            this.panFiltr.Controls.Add( this.edPrefiks );
            this.panFiltr.Controls.Add( this.edNazwa );
            this.panFiltr.Location = new Point( 11, 47 );
            this.panFiltr.Name = "panFiltr";
            this.panFiltr.Size = new Size( 288, 153 );
            this.panFiltr.TabIndex = 32;
            //
            // edLokalizacja
            //
            this.edLokalizacja.Location = new Point( 105, 0 );
            this.edLokalizacja.Name = "edLokalizacja";
            this.edLokalizacja.Size = new Size( 160, 20 );
            this.edLokalizacja.TabIndex = 25;
            //
            // cbData
            //
            this.cbData.AutoSize = true;
            this.cbData.Location = new Point( 3, 93 );
            this.cbData.Name = "cbData";
            this.cbData.Size = new Size( 88, 17 );
            this.cbData.TabIndex = 26;
            this.cbData.Text = "data dodania";
            this.cbData.UseVisualStyleBackColor = true;
            this.cbData.CheckedChanged += new EventHandler( this.cbData_CheckedChanged );
            //
            // edData
            //
            this.edData.Format = DateTimePickerFormat.Short;
            this.edData.Location = new Point( 105, 90 );
            this.edData.Name = "edData";
            this.edData.Size = new Size( 160, 20 );
            this.edData.TabIndex = 27;
            //
            // cbLokalizacja
            //
            this.cbLokalizacja.AutoSize = true;
            this.cbLokalizacja.Location = new Point( 3, 3 );
            this.cbLokalizacja.Name = "cbLokalizacja";
            this.cbLokalizacja.Size = new Size( 75, 17 );
            this.cbLokalizacja.TabIndex = 24;
            this.cbLokalizacja.Text = "lokalizacja";
            this.cbLokalizacja.UseVisualStyleBackColor = true;
            this.cbLokalizacja.CheckedChanged += new EventHandler( this.cbLokalizacja_CheckedChanged );
            //
            // cbPrefiks
            //
            this.cbPrefiks.AutoSize = true;
            this.cbPrefiks.Location = new Point( 3, 33 );
            this.cbPrefiks.Name = "cbPrefiks";
            this.cbPrefiks.Size = new Size( 57, 17 );
            this.cbPrefiks.TabIndex = 22;
            this.cbPrefiks.Text = "prefiks";
            this.cbPrefiks.UseVisualStyleBackColor = true;
            this.cbPrefiks.CheckedChanged += new EventHandler( this.cbPrefiks_CheckedChanged );
            //
            // cbNazwa
            //
            this.cbNazwa.AutoSize = true;
            this.cbNazwa.Location = new Point( 3, 63 );
            this.cbNazwa.Name = "cbNazwa";
            this.cbNazwa.Size = new Size( 57, 17 );
            this.cbNazwa.TabIndex = 28;
            this.cbNazwa.Text = "nazwa";
            this.cbNazwa.UseVisualStyleBackColor = true;
            this.cbNazwa.CheckedChanged += new EventHandler( this.cbNazwa_CheckedChanged );
            //
            // edPrefiks
            //
            this.edPrefiks.CharacterCasing = CharacterCasing.Upper;
            this.edPrefiks.Location = new Point( 105, 30 );
            this.edPrefiks.Name = "edPrefiks";
            this.edPrefiks.Size = new Size( 160, 20 );
            this.edPrefiks.TabIndex = 23;
            //
            // edNazwa
            //
            this.edNazwa.CharacterCasing = CharacterCasing.Upper;
            this.edNazwa.Location = new Point( 105, 61 );
            this.edNazwa.Name = "edNazwa";
            this.edNazwa.Size = new Size( 160, 20 );
            this.edNazwa.TabIndex = 29;
            //
            // edRegal
            //
            this.edRegal.Location = new Point( 116, 19 );
            this.edRegal.Name = "edRegal";
            this.edRegal.Size = new Size( 160, 20 );
            this.edRegal.TabIndex = 31;
            //
            // cbRegal
            //
            this.cbRegal.AutoSize = true;
            this.cbRegal.Location = new Point( 14, 22 );
            this.cbRegal.Name = "cbRegal";
            this.cbRegal.Size = new Size( 56, 17 );
            this.cbRegal.TabIndex = 30;
            this.cbRegal.Text = "Regał";
            this.cbRegal.UseVisualStyleBackColor = true;
            this.cbRegal.CheckedChanged += new EventHandler( this.cbRegal_CheckedChanged );
            //
            // cbUzytkownik
            //
            this.cbUzytkownik.AutoSize = true;
            this.cbUzytkownik.Location = new Point( 3, 123 );
            this.cbUzytkownik.Name = "cbUzytkownik";
            this.cbUzytkownik.Size = new Size( 79, 17 );
            this.cbUzytkownik.TabIndex = 30;
            this.cbUzytkownik.Text = "uzytkownik";
            this.cbUzytkownik.UseVisualStyleBackColor = true;
            this.cbUzytkownik.CheckedChanged += new EventHandler( this.cbUzytkownik_CheckedChanged );
            //
            // edUzytkownik
            //
            this.edUzytkownik.DropDownStyle = ComboBoxStyle.DropDownList;
            this.edUzytkownik.FormattingEnabled = true;
            this.edUzytkownik.Location = new Point( 104, 121 );
            this.edUzytkownik.Name = "edUzytkownik";
            this.edUzytkownik.Size = new Size( 161, 21 );
            this.edUzytkownik.TabIndex = 31;
            //
            // FmFiltrMigawka
            //
            this.AutoScaleDimensions = new SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size( 339, 261 );
            this.Controls.Add( this.groupBox1 );
            this.Controls.Add( this.btAnuluj );
            this.Controls.Add( this.btWylaczFiltr );
            this.Controls.Add( this.btZastosuj );
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmFiltrMigawka";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FmFiltrMigawka";
            this.groupBox1.ResumeLayout( false );
            this.groupBox1.PerformLayout( );
            this.panFiltr.ResumeLayout( false );
            this.panFiltr.PerformLayout( );
            this.ResumeLayout( false );
        }
    }
}
