using SelroTro.RemanentRynek.Abstract;
using SelroTro.Zwrotnica;
using SelroTro.Ogolne.Models.Inventory;
using System.Collections.Generic;
using SelroTro.Ogolne.Models;
using System.Linq;

namespace SelroTro.RemanentRynek.Services
{
    /// <summary>
    /// Passes branch and active-warehouse lookups through to the Zwrotnica services, with no
    /// caching.
    /// </summary>
    public class WarehouseAndBranchHandlerService : IWarehouseAndBranchHandlerService
    {
        private readonly ZWDostawa _service;
        private readonly ZWMagazyn _inboundService;

        public WarehouseAndBranchHandlerService()
        {
            _service = new ZWDostawa();
            _inboundService = new ZWMagazyn();
        }

        public List<InventoryVerificationBranch> GetAllBranches() 
        {
            return _service.GetBranches();
        }

        public List<WarehouseSimpleDTO> GetAllActiveWarehouses()
        {
            // Copies the returned sequence into a new list.
            return _inboundService.ReturnAllActiveWarehouses().ToList();
        }
    }
}
