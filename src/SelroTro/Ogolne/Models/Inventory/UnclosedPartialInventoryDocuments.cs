namespace SelroTro.Ogolne.Models.Inventory
{
    /// <summary>
    /// Niezamknięty dokument remanentu częściowego (PlusR lub MinR).
    /// </summary>
    public class UnclosedPartialInventoryDocuments
    {
        public int DocumentId { get; set; }

        public string DocumentName { get; set; }
    }
}
