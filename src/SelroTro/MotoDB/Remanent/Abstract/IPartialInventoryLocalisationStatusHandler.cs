using SelroTro.Ogolne.Models.Inventory;

namespace SelroTro.MotoDB.Remanent.Abstract
{
    /// <summary>
    /// Location states of the partial stocktake, and closing of finished locations.
    /// </summary>
    public interface IPartialInventoryLocalisationStatusHandler
    {
        InventoryLocalisationStatus[] GetLocalisationStatus();

        InventoryLocalisationStatus[] GetWarehouseLocalisationsStatuses(int warehouseId);

        void RemoveBFinisedLocalization();
    }
}
