/*
 * Reports inventory localisation statuses, overall or for one warehouse, and returns the current
 * branch number.
 */
using SelroTro.Ogolne.Models.Inventory;

namespace SelroTro.RemanentRynek.Abstract
{
    public interface ILocalisationStatus
    {
        InventoryLocalisationStatus[] GetLocalisationStatus();

        InventoryLocalisationStatus[] GetWarehouseLocalisationsStatuses(int warehouseId);

        int GetCurrentBranch();
    }
}
