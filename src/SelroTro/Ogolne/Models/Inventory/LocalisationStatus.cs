namespace SelroTro.Ogolne.Models.Inventory
{
    /// <summary>
    /// The stocktake state of a location.
    /// </summary>
    public enum LocalisationStatus
    {
        NotCounted,
        Pending,
        Scanning,
        Finished,
        Closed
    }
}
