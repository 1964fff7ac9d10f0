using System;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Waluty programu.
    /// </summary>
    public static class Waluty
    {
        public static CLWaluta ZwrocWaluteDomyslna()
        {
            throw new NotImplementedException("issue 7");
        }
    }
}
