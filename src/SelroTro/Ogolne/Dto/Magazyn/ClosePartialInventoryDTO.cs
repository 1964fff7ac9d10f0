/*
 * Plain settable properties with no logic: the document's id, name and Plus or Minus kind, with
 * the user, branch, station, a bool and an int option, passed as one object.
 */
namespace SelroTro.Ogolne.Dto.Magazyn
{
    /// <summary>
    /// What closing a partial stocktake document needs.
    /// </summary>
    public class ClosePartialInventoryDTO
    {
        public int DocumentId { get; set; }

        public string DocumentName { get; set; }

        public GenerateDocumentType DocumentType { get; set; }

        public int UserId { get; set; }

        public int BranchId { get; set; }

        public bool CommissionInventory { get; set; }

        public int SummaryOption { get; set; }

        public string Station { get; set; }
    }
}
