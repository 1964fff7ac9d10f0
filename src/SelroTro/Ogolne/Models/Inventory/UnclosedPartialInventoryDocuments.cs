namespace SelroTro.Ogolne.Models.Inventory
{
    /// <summary>
    /// An unclosed partial stocktake document (PlusR or MinR).
    /// </summary>
    public class UnclosedPartialInventoryDocuments
    {
        public int DocumentId { get; set; }

        public string DocumentName { get; set; }
    }
}
