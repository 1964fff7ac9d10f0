using System.Collections.Generic;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// A branch with its warehouses.
    /// </summary>
    public class CLFilia
    {
        public string Skrot { get; set; }

        public List<CLMagazyn> Magazyny { get; set; } = new List<CLMagazyn>();

        /// <summary>
        /// The branch's main warehouse; null when it has none.
        /// </summary>
        public CLMagazyn ZwrocMagazynGlowny()
        {
            return Magazyny.Find(m => m.Glowny);
        }
    }
}
