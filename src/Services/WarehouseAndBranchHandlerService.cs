/*
 * Gives callers the list of branches and the list of active warehouses. It delegates to a
 * ZWDostawa and a ZWMagazyn instance that each service object creates once in its constructor.
 */
using SelroTro.RemanentRynek.Abstract;
using SelroTro.Zwrotnica;
using SelroTro.Ogolne.Models.Inventory;
using System.Collections.Generic;
using SelroTro.Ogolne.Models;
using System.Linq;

namespace SelroTro.RemanentRynek.Services
{
    public class WarehouseAndBranchHandlerService : IWarehouseAndBranchHandlerService
    {
        private readonly ZWDostawa _branchService;
        private readonly ZWMagazyn _warehouseService;

        public WarehouseAndBranchHandlerService()
        {
            _branchService = new ZWDostawa();
            _warehouseService = new ZWMagazyn();
        }

        public List<InventoryVerificationBranch> GetAllBranches() 
        {
            return _branchService.GetBranches();
        }

        public List<WarehouseSimpleDTO> GetAllActiveWarehouses()
        {
            // Copies the returned warehouse sequence into a new List, so each call yields a
            // separate list.
            return _warehouseService.ReturnAllActiveWarehouses().ToList();
        }
    }
}
