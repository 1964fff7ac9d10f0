using System;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Kontrahent.
    /// </summary>
    public class CLKontrahent
    {
        public static void ZaladujKontrahenta(int kontr_id)
        {
            throw new NotImplementedException("issue 6");
        }
    }
}
