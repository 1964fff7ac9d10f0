using System.Windows.Forms;
using SelroTro.ObiektyDanych.CLUzytkownik;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Akcja okna: przycisk i pozycja menu, dostępne tylko z prawem o danym kodzie.
    /// </summary>
    public class CLAkcja
    {
        private readonly ToolStripItem menu;
        private readonly ToolStripItem przycisk;
        private string kod;
        private bool enabled = true;

        public CLAkcja(string nazwa, ToolStripItem menuGlowne, ToolStripItem menu, ToolStripItem przycisk, string tekst, string podpowiedz, string kod)
        {
            this.menu = menu ?? menuGlowne;
            this.przycisk = przycisk;
            foreach (ToolStripItem item in new[] { this.menu, przycisk })
            {
                if (item == null)
                    continue;
                item.Text = tekst;
                item.ToolTipText = podpowiedz;
            }
            UstawKod(kod);
        }

        public CLAkcja(string kod)
        {
            UstawKod(kod);
        }

        /// <summary>
        /// Prawo zalogowanego użytkownika; administrator ma wszystkie, pusty kod nie wymaga prawa.
        /// </summary>
        public static bool SprawdzPrawo(string kod)
        {
            return string.IsNullOrEmpty(kod) || Uzytkownik.Admin || Uzytkownik.Prawa.Contains(kod);
        }

        public void UstawKod(string kod)
        {
            this.kod = kod;
            Enabled = enabled;
        }

        public bool Enabled
        {
            get { return enabled && SprawdzPrawo(kod); }
            set
            {
                enabled = value;
                if (menu != null)
                    menu.Enabled = Enabled;
                if (przycisk != null)
                    przycisk.Enabled = Enabled;
            }
        }

        private bool visible = true;

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (menu != null)
                    menu.Visible = value;
                if (przycisk != null)
                    przycisk.Visible = value;
            }
        }
    }
}
