using System;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Operacje na dokumentach: kasowanie PlusR, zwolnienie dokumentu z edycji.
    /// </summary>
    public class ZWDokument
    {
        public bool SkasujProformePlus(int dok_id, int uzyt_id)
        {
            throw new NotImplementedException("issue 7");
        }

        public void ZwolnijDokumentDoEdycji(int dok_id, string rodzaj, bool wymus, int uzyt_id)
        {
            throw new NotImplementedException("issue 7");
        }
    }
}
