using System;
using System.Collections.Generic;
using SelroTro.Ogolne.Models;
using SelroTro.Ogolne.Models.Inventory;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Magazyny i ich lokalizacje.
    /// </summary>
    public class ZWMagazyn
    {
        /// <summary>
        /// Lokalizacje magazynu liczone w remanencie częściowym.
        /// </summary>
        public List<InventoryLocalisationStatus> GetAllLocalisationsBasedOnWarehouse(int warehouseId)
        {
            return new List<InventoryLocalisationStatus>(new ZWRemanent().GetWarehouseLocalisationsStatuses(warehouseId));
        }

        public List<WarehouseSimpleDTO> ReturnAllActiveWarehouses()
        {
            throw new NotImplementedException("issue 11");
        }
    }
}
