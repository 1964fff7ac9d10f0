using System.Collections.Generic;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Filia z jej magazynami.
    /// </summary>
    public class CLFilia
    {
        public string Skrot { get; set; }

        public List<CLMagazyn> Magazyny { get; set; } = new List<CLMagazyn>();

        /// <summary>
        /// Magazyn główny filii; null, gdy go nie ma.
        /// </summary>
        public CLMagazyn ZwrocMagazynGlowny()
        {
            return Magazyny.Find(m => m.Glowny);
        }
    }
}
