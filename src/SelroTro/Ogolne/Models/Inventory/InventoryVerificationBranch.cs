namespace SelroTro.Ogolne.Models.Inventory
{
    /// <summary>
    /// Filia do wyboru w raporcie remanentu.
    /// </summary>
    public class InventoryVerificationBranch
    {
        public int BranchId { get; set; }

        public string BranchName { get; set; }
    }
}
