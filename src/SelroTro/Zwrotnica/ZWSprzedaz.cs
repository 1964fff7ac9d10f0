using System;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Operacje na dokumentach rozchodu: kasowanie MinR.
    /// </summary>
    public class ZWSprzedaz
    {
        public bool SkasujMinusR(int dok_id, int uzyt_id)
        {
            throw new NotImplementedException("issue 7");
        }
    }
}
