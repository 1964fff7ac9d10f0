using System;
using SelroTro.MotoDB.Remanent.Abstract;
using SelroTro.Ogolne.Models.Inventory;

namespace SelroTro.MotoDB.Remanent.Services
{
    /// <summary>
    /// Stany lokalizacji remanentu częściowego z bazy; zamyka zakończone lokalizacje w dokumenty PlusR i MinR.
    /// </summary>
    public class PartialInventoryLocalisationStatusHandler : IPartialInventoryLocalisationStatusHandler
    {
        public InventoryLocalisationStatus[] GetLocalisationStatus()
        {
            throw new NotImplementedException("issue 9");
        }

        public InventoryLocalisationStatus[] GetWarehouseLocalisationsStatuses(int warehouseId)
        {
            throw new NotImplementedException("issue 9");
        }

        public void RemoveBFinisedLocalization()
        {
            throw new NotImplementedException("issue 9");
        }
    }
}
