namespace SelroTro.Ogolne.Models.Inventory
{
    /// <summary>
    /// Skan artykułu w lokalizacji remanentu częściowego, z terminala.
    /// </summary>
    public class InventoryPartialScan
    {
        public int ArticleId { get; set; }

        public int LocalisationId { get; set; }

        public string LocalisationName { get; set; }

        public string Name { get; set; }

        public string Prefiks { get; set; }

        public string Index { get; set; }

        public string NameA { get; set; }

        public decimal Quantity { get; set; }

        public int UserId { get; set; }

        public string UserName { get; set; }

        public System.DateTime Date { get; set; }
    }
}
