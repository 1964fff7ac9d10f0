using System;
using SelroTro.Ogolne.Dto.Magazyn;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Remanent: dokumenty PlusR i MinR.
    /// </summary>
    public partial class ZWRemanent
    {
        public string[] ZaladujPlusyMinusy(string rodzaj)
        {
            throw new NotImplementedException("issue 7");
        }

        public int UtworzPustyDokRem(string rodzaj, int nr_magazynu, int uzyt_id)
        {
            throw new NotImplementedException("issue 7");
        }

        public bool UtworzPzKRem(int dok_id, string numer, int uzyt_id)
        {
            throw new NotImplementedException("issue 7");
        }

        public int ZamknijMinusRem(int dok_id, int uzyt_id, bool komis)
        {
            throw new NotImplementedException("issue 7");
        }

        public string[] ImportPlusaZPliku(string[] linie, int uzyt_id, int nr_waluty, int nr_magazynu)
        {
            throw new NotImplementedException("issue 7");
        }

        public string[] ImportMinusaZPliku(string[] linie, int uzyt_id, int nr_waluty, int nr_magazynu)
        {
            throw new NotImplementedException("issue 7");
        }

        public void ClosePartialInventory(ClosePartialInventoryDTO dto)
        {
            throw new NotImplementedException("issue 7");
        }
    }
}
