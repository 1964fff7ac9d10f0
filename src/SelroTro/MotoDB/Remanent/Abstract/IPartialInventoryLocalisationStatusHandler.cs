using SelroTro.Ogolne.Models.Inventory;

namespace SelroTro.MotoDB.Remanent.Abstract
{
    /// <summary>
    /// Stany lokalizacji remanentu częściowego i zamykanie zakończonych lokalizacji.
    /// </summary>
    public interface IPartialInventoryLocalisationStatusHandler
    {
        InventoryLocalisationStatus[] GetLocalisationStatus();

        InventoryLocalisationStatus[] GetWarehouseLocalisationsStatuses(int warehouseId);

        void RemoveBFinisedLocalization();
    }
}
