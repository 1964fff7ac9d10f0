namespace SelroTro.Ogolne.Models.Inventory
{
    /// <summary>
    /// A snapshot row of a partial stocktake location: article, location, stock, who is editing it.
    /// </summary>
    public class InventoryPartial
    {
        public int ArticleId { get; set; }

        public int LocalisationId { get; set; }

        public string LocalisationName { get; set; }

        public string PrefRem { get; set; }

        public string IndexRem { get; set; }

        public string NameRem { get; set; }

        public decimal LocalisationQuantity { get; set; }

        public string UserName { get; set; }

        public int EditUser { get; set; }
    }
}
