namespace SelroTro.Ogolne.Models.Inventory
{
    /// <summary>
    /// Wiersz migawki lokalizacji remanentu częściowego: artykuł, lokalizacja, stan, kto edytuje.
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
