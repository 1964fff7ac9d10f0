using System;
using System.Collections.Generic;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Lista filii.
    /// </summary>
    public static class CLListaFilii
    {
        public static Dictionary<int, CLFilia> ZwrocWszystkieFilieMagazyny()
        {
            throw new NotImplementedException("issue 8");
        }
    }
}
