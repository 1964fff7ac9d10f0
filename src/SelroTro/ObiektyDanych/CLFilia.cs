using System;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Filia z jej magazynami.
    /// </summary>
    public class CLFilia
    {
        public string Skrot { get; set; }

        public CLMagazyn ZwrocMagazynGlowny()
        {
            throw new NotImplementedException("issue 8");
        }
    }
}
