using System;
using System.Collections.Generic;
using SelroTro.Ogolne.Models.Inventory;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Remanent: przeksięgowanie migawki, zamknięcie remanentu, raport stanów.
    /// </summary>
    public partial class ZWRemanent
    {
        public bool UtworzDokumentyRemanent(int uzyt_id)
        {
            throw new NotImplementedException("issue 8");
        }

        public bool UzupelnijREGNaRemanencie(int uzyt_id, string[] lista)
        {
            throw new NotImplementedException("issue 8");
        }

        public List<UnclosedPartialInventoryDocuments> GetUnclosedDocuments(int branchId)
        {
            throw new NotImplementedException("issue 8");
        }

        public string[] RaportStanowMagRemanent(int nr_magazynu)
        {
            throw new NotImplementedException("issue 8");
        }
    }
}
