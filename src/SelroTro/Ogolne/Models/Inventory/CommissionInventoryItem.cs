using System;

namespace SelroTro.Ogolne.Models.Inventory
{
    /// <summary>
    /// A consignment stocktake item: an article in a location, its stock and counted quantity.
    /// </summary>
    public class CommissionInventoryItem
    {
        public string LocalisationName { get; set; }

        public string Prefix { get; set; }

        public string Index { get; set; }

        public string ArticleName { get; set; }

        public decimal TotalInventory { get; set; }

        public decimal ConfirmedInventory { get; set; }

        public string UserName { get; set; }

        public DateTime? Date { get; set; }

        public decimal InventoryDifference()
        {
            return ConfirmedInventory - TotalInventory;
        }
    }
}
