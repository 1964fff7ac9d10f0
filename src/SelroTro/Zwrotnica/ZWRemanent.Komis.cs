using System;
using System.Collections.Generic;
using SelroTro.Ogolne.Models.Inventory;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Remanent komisu.
    /// </summary>
    public partial class ZWRemanent
    {
        public List<CommissionInventoryItem> GetCommissionInventoryItems(int warehouseId)
        {
            throw new NotImplementedException("issue 10");
        }

        public string PodsumowanieRemKomis(int nr_magazynu)
        {
            throw new NotImplementedException("issue 10");
        }

        public string[] ZaladujArtykulyDoEksportuRemanentKomis(int nr_magazynu, bool tylko_roznice)
        {
            throw new NotImplementedException("issue 10");
        }

        public InventoryLocalisationStatus[] GetWarehouseCommissionLocalisationsStatuses(int warehouseId)
        {
            throw new NotImplementedException("issue 10");
        }

        // Tymczasowo (issue 7): zamknięcie MinR remanentu komisu pisze issue 10.
        private int ZamknijMinusRemKomis(int dok_id, int uzyt_id)
        {
            throw new NotImplementedException("issue 10");
        }
    }
}
