using SelroTro.MotoDB.Remanent.Abstract;
using SelroTro.ObiektyDanych.CLUzytkownik;
using SelroTro.Ogolne;
using SelroTro.Ogolne.Models.Inventory;
using SelroTro.Zwrotnica;

namespace SelroTro.MotoDB.Remanent.Services
{
    /// <summary>
    /// Partial stocktake location states from the database; closes finished locations into PlusR and MinR.
    /// </summary>
    public class PartialInventoryLocalisationStatusHandler : IPartialInventoryLocalisationStatusHandler
    {
        public InventoryLocalisationStatus[] GetLocalisationStatus()
        {
            return new ZWRemanent().GetLocalisationStatus();
        }

        public InventoryLocalisationStatus[] GetWarehouseLocalisationsStatuses(int warehouseId)
        {
            return new ZWRemanent().GetWarehouseLocalisationsStatuses(warehouseId);
        }

        /// <summary>
        /// Finished locations of the selected branch's warehouses go into partial stocktake PlusR and
        /// MinR documents (znacznik 16384), issued by the logged-in user.
        /// </summary>
        public void RemoveBFinisedLocalization()
        {
            new ZWRemanent().ZamknijZakonczoneLokalizacje(CLOgolne.AktualnieWybranaFilia, Uzytkownik.Uzyt_id, CLOgolne.WalutaDomyslna);
        }
    }
}
