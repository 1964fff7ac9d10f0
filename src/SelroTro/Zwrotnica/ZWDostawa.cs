using System;
using System.Collections.Generic;
using SelroTro.Ogolne.Models.Inventory;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Dostawy: filie, z których pochodzą stany.
    /// </summary>
    public class ZWDostawa
    {
        public List<InventoryVerificationBranch> GetBranches()
        {
            throw new NotImplementedException("issue 11");
        }
    }
}
