using System;

namespace SelroTro.Ogolne.Models.Inventory
{
    /// <summary>
    /// Pozycja remanentu komisu: artykuł w lokalizacji, stan i ilość stwierdzona.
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
