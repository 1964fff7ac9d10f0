/*
 * Ties one window action to a menu item and a toolbar button, so both share its text, tooltip,
 * enabled and visible state. Enabled combines a local flag with the logged-in user's right for the
 * action code. The setter and UstawKod push that combined state to both items, so a later change
 * of rights reaches the items only when one of them runs again.
 */
using System.Windows.Forms;
using SelroTro.ObiektyDanych.CLUzytkownik;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// A window action: its button and menu item, enabled only with the right its code names.
    /// </summary>
    public class CLAkcja
    {
        private readonly ToolStripItem menu;
        private readonly ToolStripItem przycisk;
        private string kod;
        private bool enabled = true;

        public CLAkcja(string nazwa, ToolStripItem menuGlowne, ToolStripItem menu, ToolStripItem przycisk, string tekst, string podpowiedz, string kod)
        {
            // The specific menu item wins; the main-menu item is used only when menu is null.
            this.menu = menu ?? menuGlowne;
            this.przycisk = przycisk;
            // Null items are skipped, and the button gets the same text and tooltip as the menu
            // item.
            foreach (ToolStripItem item in new[] { this.menu, przycisk })
            {
                if (item == null)
                    continue;
                item.Text = tekst;
                item.ToolTipText = podpowiedz;
            }
            UstawKod(kod);
        }

        /// <summary>
        /// Has no items, so Enabled only reports the flag and the right.
        /// </summary>
        public CLAkcja(string kod)
        {
            UstawKod(kod);
        }

        /// <summary>
        /// A right of the logged-in user; an admin has every right, an empty code needs none.
        /// </summary>
        public static bool SprawdzPrawo(string kod)
        {
            return string.IsNullOrEmpty(kod) || Uzytkownik.Admin || Uzytkownik.Prawa.Contains(kod);
        }

        public void UstawKod(string kod)
        {
            this.kod = kod;
            // Re-applies the stored flag against the new code: a code the user lacks disables both
            // items even though enabled stays true.
            Enabled = enabled;
        }

        public bool Enabled
        {
            get { return enabled && SprawdzPrawo(kod); }
            set
            {
                enabled = value;
                // The items get the combined value, not the raw flag.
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
                // Visibility ignores rights.
                if (menu != null)
                    menu.Visible = value;
                if (przycisk != null)
                    przycisk.Visible = value;
            }
        }
    }
}
