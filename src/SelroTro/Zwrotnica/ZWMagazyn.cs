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
        public List<InventoryLocalisationStatus> GetAllLocalisationsBasedOnWarehouse(int warehouseId)
        {
            throw new NotImplementedException("issue 9");
        }

        public List<WarehouseSimpleDTO> ReturnAllActiveWarehouses()
        {
            throw new NotImplementedException("issue 11");
        }
    }
}
