namespace SelroTro.Ogolne.Models.Inventory
{
    /// <summary>
    /// A scan of an article in a partial stocktake location, from a terminal.
    /// </summary>
    public class InventoryPartialScan
    {
        public int ArticleId { get; set; }

        public int LocalisationId { get; set; }

        public string LocalisationName { get; set; }

        public string Name { get; set; }

        public string Prefiks { get; set; }

        public string Index { get; set; }

        public string ArticleName { get; set; }

        public decimal Quantity { get; set; }

        public int UserId { get; set; }

        public string UserName { get; set; }

        public System.DateTime Date { get; set; }
    }
}
