/*
 * Implements ILocalisationStatus by handing both status queries to the handler passed first to the
 * constructor. It reads the current branch from the shared static CLOgolne.AktualnieWybranaFilia
 * rather than from a handler.
 */
using SelroTro.MotoDB.Remanent.Abstract;
using SelroTro.Ogolne;
using SelroTro.Ogolne.Models.Inventory;
using SelroTro.RemanentRynek.Abstract;

namespace SelroTro.RemanentRynek.Services
{
    public class LocalisationStatusService : ILocalisationStatus
    {
        private readonly IPartialInventoryLocalisationStatusHandler _service;
        private readonly IPartialInventoryLocalisationStatusHandler _localisationStatus;

        public LocalisationStatusService(IPartialInventoryLocalisationStatusHandler service, IPartialInventoryLocalisationStatusHandler localisationStatus)
        {
            _service = service;
            _localisationStatus = localisationStatus;
        }

        public InventoryLocalisationStatus[] GetLocalisationStatus()
        {
            return _service.GetLocalisationStatus();
        }

        public InventoryLocalisationStatus[] GetWarehouseLocalisationsStatuses(int warehouseId)
        {
            return _service.GetWarehouseLocalisationsStatuses(warehouseId);
        }

        /// <summary>
        /// Returns the branch selected application-wide at the moment of the call, so the result
        /// can differ between calls.
        /// </summary>
        public int GetCurrentBranch()
        {
            return CLOgolne.AktualnieWybranaFilia;
        }
    }
}
