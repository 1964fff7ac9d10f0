using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// The program's currencies.
    /// </summary>
    public static class Waluty
    {
        /// <summary>
        /// The default currency, as read at the start (CLOgolne.WalutaDomyslna).
        /// </summary>
        public static CLWaluta ZwrocWaluteDomyslna()
        {
            return new CLWaluta { NrWaluty = CLOgolne.WalutaDomyslna };
        }
    }
}
