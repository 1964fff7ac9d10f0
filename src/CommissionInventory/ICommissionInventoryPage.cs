/*
 * Contract for loading a warehouse's commission inventory rows and exporting a list view of them,
 * optionally only differing rows.
 */
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne.Models.Inventory;
using System.Collections.Generic;

namespace SelroTro.RemanentRynek.CommissionInventory
{
    public interface ICommissionInventoryPage
    {
        List<CommissionInventoryItem> GetItems(int nrMagazynu);

        void ExportInventoryCommission(ContainerListView tvArticles, int warehouseID, bool onlyDifferences);
    }
}
