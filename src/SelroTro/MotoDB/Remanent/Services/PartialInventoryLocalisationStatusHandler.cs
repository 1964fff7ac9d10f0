using SelroTro.MotoDB.Remanent.Abstract;
using SelroTro.ObiektyDanych.CLUzytkownik;
using SelroTro.Ogolne;
using SelroTro.Ogolne.Models.Inventory;
using SelroTro.Zwrotnica;

namespace SelroTro.MotoDB.Remanent.Services
{
    /// <summary>
    /// Stany lokalizacji remanentu częściowego z bazy; zamyka zakończone lokalizacje w dokumenty PlusR i MinR.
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
        /// Zakończone lokalizacje magazynów wybranej filii idą do dokumentów PlusR i MinR
        /// remanentu częściowego (znacznik 16384), wystawionych przez zalogowanego użytkownika.
        /// </summary>
        public void RemoveBFinisedLocalization()
        {
            new ZWRemanent().ZamknijZakonczoneLokalizacje(CLOgolne.AktualnieWybranaFilia, Uzytkownik.Uzyt_id, CLOgolne.WalutaDomyslna);
        }
    }
}
