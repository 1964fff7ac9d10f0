namespace SelroTro.Ogolne.Models.Inventory
{
    /// <summary>
    /// A branch to choose in the stocktake report.
    /// </summary>
    public class InventoryVerificationBranch
    {
        public int BranchId { get; set; }

        public string BranchName { get; set; }
    }
}
