/*
 * Carries only the currency number.
 */
namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Currency.
    /// </summary>
    public class CLWaluta
    {
        public int NrWaluty { get; set; }
    }
}
