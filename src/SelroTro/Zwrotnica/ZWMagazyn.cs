/*
 * Lists warehouses for selection: the active ones from magazyny, ordered by number, as
 * number-and-name pairs, and one warehouse's non-consignment locations with their status, taken
 * from ZWRemanent.
 */
using System;
using System.Collections.Generic;
using SelroTro.Ogolne.Models;
using SelroTro.Ogolne.Models.Inventory;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Warehouses and their locations.
    /// </summary>
    public class ZWMagazyn
    {
        /// <summary>
        /// Returns the warehouse's locations of the partial stocktake, with their status.
        /// </summary>
        public List<InventoryLocalisationStatus> GetAllLocalisationsBasedOnWarehouse(int warehouseId)
        {
            // The array from ZWRemanent is copied into a new List, which is the type callers
            // receive.
            return new List<InventoryLocalisationStatus>(new ZWRemanent().GetWarehouseLocalisationsStatuses(warehouseId));
        }

        public List<WarehouseSimpleDTO> ReturnAllActiveWarehouses()
        {
            List<WarehouseSimpleDTO> magazyny = new List<WarehouseSimpleDTO>();
            foreach (System.Data.DataRow r in Polaczenie.Tabela("select nr_magazynu, nazwa from magazyny where aktywny order by nr_magazynu").Rows)
                magazyny.Add(new WarehouseSimpleDTO { WarehouseNumber = (int)r["nr_magazynu"], WarehouseName = r["nazwa"].ToString() });
            return magazyny;
        }
    }
}
