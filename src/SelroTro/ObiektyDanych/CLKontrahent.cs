using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Business partner.
    /// </summary>
    public class CLKontrahent
    {
        /// <summary>
        /// The partner loaded last (0 and an empty name when none was found).
        /// </summary>
        public static int Kontr_id { get; private set; }

        public static string Nazwa { get; private set; } = "";

        public static void ZaladujKontrahenta(int kontr_id)
        {
            object nazwa = Polaczenie.Wartosc("select nazwa from kontrahenci where kontr_id = @p0", kontr_id);
            Kontr_id = nazwa == null ? 0 : kontr_id;
            Nazwa = nazwa == null ? "" : nazwa.ToString();
        }
    }
}
