/*
 * Shows one warehouse's summary of shortages and surpluses (quantity and value) and exports its
 * article rows to a semicolon-separated CSV file. The constructor localizes captions through
 * CLKomunikaty, then loads a '|'-separated summary from ZWRemanent, choosing the regular or
 * commission query by isCommission. The export handler asks for a file path, writes a header row,
 * loads either all articles or only differences, and writes each row through AddDataToFile or
 * AddDataToFileCommission. The warehouse number and isCommission, both stored by the constructor,
 * drive that export.
 */
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SelroTro.RemanentRynek
{
    public partial class FmPodsumWybor : Form
    {
        private CLKomunikaty Teksty;
        private ContainerListView tvArtykuly;
        private int nr_magazynu;
        /// <summary>
        /// Chooses both the summary query and the export query with its row format, so the summary
        /// and the exported file always come from the same variant.
        /// </summary>
        private bool isCommission;

        public FmPodsumWybor(int nr_mag, ContainerListView _tvArtykul, bool isCommission = false)
        {
            InitializeComponent();
            Teksty = new CLKomunikaty();

            this.Text            = Teksty.ZwrocTekst(956);

            this.gbPodsumowanie.Text = Teksty.ZwrocTekst(956);
            this.lbNadwyzka.Text = Teksty.ZwrocTekst(957);
            this.lbNiedobor.Text = Teksty.ZwrocTekst(958);
            this.lbIloscNadOpis.Text = Teksty.ZwrocTekst(234);
            this.lbIloscNieOpis.Text = Teksty.ZwrocTekst(234);
            this.lbWartNadOpis.Text = Teksty.ZwrocTekst(136);
            this.lbWartNieOpis.Text = Teksty.ZwrocTekst(136);
            this.gbCoEksportowac.Text = Teksty.ZwrocTekst(959);
            this.rbCalosc.Text = Teksty.ZwrocTekst(961);
            this.rbRoznice.Text = Teksty.ZwrocTekst(962);
            this.btEksport.Text = Teksty.ZwrocTekst(254);
            this.btZamknij.Text = Teksty.ZwrocTekst(750);

            this.isCommission = isCommission;

            tvArtykuly = _tvArtykul;

            ZWRemanent remanent = new ZWRemanent();
            string wynik = "";
            if (!isCommission)
            {
                wynik = remanent.PodsumowanieRem(nr_mag);
            }
            else
            {
                wynik = remanent.PodsumowanieRemKomis(nr_mag);
            }
            nr_magazynu = nr_mag;
            // The summary must hold at least four fields, or the indexing below throws inside the
            // constructor. For example, "3|45,00|1|12,50" puts 3 and 45,00 into the dark red
            // shortage labels and 1 and 12,50 into the green surplus labels.
            string[] wartosci = wynik.Split(Convert.ToChar("|"));

            lbIloscNie.Text  = wartosci[0];
            lbWartoscNie.Text = wartosci[1];
            lbIloscNad.Text  = wartosci[2];
            lbWartoscNad.Text = wartosci[3];
        }

        private void btZamknij_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btEksport_Click(object sender, EventArgs e)
        {
            CLExport export = new CLExport();
            // A null or empty path means no file was chosen, so the handler returns before
            // creating or overwriting any file.
            string plik = export.Export_SciezkaCSV("", true);

            if (String.IsNullOrEmpty(plik))
                return;

            // Passing false overwrites any existing file, and the text is written in the platform
            // default encoding.
            StreamWriter sv = new StreamWriter(plik, false, Encoding.Default);
            // The header has eleven columns, matching the eleven values each row writer joins with
            // ';'.
            sv.WriteLine("Prefiks;Indeks;Nazwa;Stan całkowity;Cena;Ilość niedoboru;Wartość niedoboru;Ilość nadwyżek;Wartość nadwyżek;Ilość po remanencie;Wartość po remanencie");

            FmProgressMaly przebieg = new FmProgressMaly();
            przebieg.Pokaz();

            try
            {
                ZWRemanent remanent = new ZWRemanent();
                if (!isCommission)
                {
                    // rbRoznice.Checked is true when only differences are wanted; rbCalosc,
                    // checked by default, exports everything.
                    string[] lista = remanent.ZaladujArtykulyDoEksportuRemanent(nr_magazynu, rbRoznice.Checked);
                    AddDataToFile(sv, lista);
                }
                else
                {
                    string[] lista = remanent.ZaladujArtykulyDoEksportuRemanentKomis(nr_magazynu, rbRoznice.Checked);
                    AddDataToFileCommission(sv, lista);
                }
            }
            finally
            {
                // The progress window and the writer are closed also when loading or writing
                // throws.
                przebieg.Zamknij();
                sv.Close();
            }
            // Reached only when the export succeeds. If an exception propagates, the dialog stays
            // open after the finally block has run.
            this.Close();
        }

        private static void AddDataToFile(StreamWriter sw, string[] lista)
        {
            foreach (string element in lista)
            {
                // Each row string is parsed by CLArtRem. The fourth column comes from StanMinusWz
                // and the tenth from stan_stwierdzony.
                FmRemanentRynek.CLArtRem objRem = new FmRemanentRynek.CLArtRem(element, -100000);
                
                sw.WriteLine(objRem.prefiks + ";"
                           + objRem.indeks + ";"
                           + objRem.nazwa + ";"
                           + objRem.StanMinusWz + ";"
                           + objRem.cena_zakupu + ";"
                           + objRem.IloscNiedoboru + ";"
                           + objRem.WartoscNiedoboru + ";"
                           + objRem.IloscNadwyzek + ";"
                           + objRem.WartoscNadwyzek + ";"
                           + objRem.stan_stwierdzony + ";"
                           + objRem.WartoscPoRemanencie);
            }
        }

        private static void AddDataToFileCommission(StreamWriter sw, string[] lista)
        {
            foreach (string element in lista)
            {
                // Same layout as AddDataToFile, except that CLArtRemKomis parses the row and the
                // fourth column comes from stan_calk.
                FmRemanentRynek.CLArtRemKomis objRem = new FmRemanentRynek.CLArtRemKomis(element, -100000);
                
                sw.WriteLine(objRem.prefiks + ";"
                           + objRem.indeks + ";"
                           + objRem.nazwa + ";"
                           + objRem.stan_calk + ";"
                           + objRem.cena_zakupu + ";"
                           + objRem.IloscNiedoboru + ";"
                           + objRem.WartoscNiedoboru + ";"
                           + objRem.IloscNadwyzek + ";"
                           + objRem.WartoscNadwyzek + ";"
                           + objRem.stan_stwierdzony + ";"
                           + objRem.WartoscPoRemanencie);
            }
        }
    }
}
