/*
 * Internal contract that lists every inventory verification branch and all active warehouses as
 * simple DTOs.
 */
using SelroTro.Ogolne.Models;
using SelroTro.Ogolne.Models.Inventory;
using System.Collections.Generic;

namespace SelroTro.RemanentRynek.Abstract
{
    internal interface IWarehouseAndBranchHandlerService
    {
        List<InventoryVerificationBranch> GetAllBranches();

        List<WarehouseSimpleDTO> GetAllActiveWarehouses();
    }
}
