using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Waluty programu.
    /// </summary>
    public static class Waluty
    {
        public static CLWaluta ZwrocWaluteDomyslna()
        {
            return new CLWaluta { NrWaluty = Polaczenie.Wartosc("select nr_waluty from waluty where domyslna order by nr_waluty limit 1").ToInt() };
        }
    }
}
