namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Waluta.
    /// </summary>
    public class CLWaluta
    {
        public int NrWaluty { get; set; }
    }
}
