using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SelroTro.Ogolne
{
    /// <summary>
    /// Texts of the program and the message boxes that show them. The texts are read once from
    /// teksty.txt in the folder of the running exe: one "number&lt;TAB&gt;text" a line, UTF-8.
    /// </summary>
    public class CLKomunikaty
    {
        private const string NazwaPliku = "teksty.txt";
        private const string Tytul = "Remanent";

        private static Dictionary<int, string> teksty;

        /// <summary>
        /// Text with the given number; an unknown number gives "#number".
        /// </summary>
        public string ZwrocTekst(int nr)
        {
            string tekst;
            if (ZwrocTeksty().TryGetValue(nr, out tekst))
            {
                return tekst;
            }
            return "#" + nr.ToString();
        }

        public DialogResult Pytanie(int nr)
        {
            return Pytanie(ZwrocTekst(nr));
        }

        public DialogResult Pytanie(string tekst)
        {
            return MessageBox.Show(tekst, Tytul, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Yes/No question with No as the default button.
        /// </summary>
        public DialogResult PytanieDomNie(int nr)
        {
            return MessageBox.Show(ZwrocTekst(nr), Tytul, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2);
        }

        public void Informacja(int nr)
        {
            Informacja(ZwrocTekst(nr));
        }

        public void Informacja(string tekst)
        {
            MessageBox.Show(tekst, Tytul, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void Uwaga(int nr)
        {
            Uwaga(ZwrocTekst(nr));
        }

        public void Uwaga(string tekst)
        {
            MessageBox.Show(tekst, Tytul, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public void Blad(int nr)
        {
            MessageBox.Show(ZwrocTekst(nr), Tytul, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private static Dictionary<int, string> ZwrocTeksty()
        {
            if (teksty == null)
            {
                teksty = WczytajTeksty(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, NazwaPliku));
            }
            return teksty;
        }

        /// <summary>
        /// A missing file gives an empty table. Lines without a tab or with a number that does
        /// not parse are skipped. The text is kept as it is, trailing spaces included, because
        /// some texts are followed by a value ("...: " + name).
        /// </summary>
        private static Dictionary<int, string> WczytajTeksty(string sciezka)
        {
            Dictionary<int, string> wynik = new Dictionary<int, string>();
            if (!File.Exists(sciezka))
            {
                return wynik;
            }

            foreach (string linia in File.ReadAllLines(sciezka, Encoding.UTF8))
            {
                int tab = linia.IndexOf('\t');
                if (tab <= 0)
                {
                    continue;
                }
                int nr;
                if (!int.TryParse(linia.Substring(0, tab).Trim(), out nr))
                {
                    continue;
                }
                wynik[nr] = linia.Substring(tab + 1);
            }
            return wynik;
        }
    }
}
