namespace SelroTro.Ogolne.Models.Inventory
{
    /// <summary>
    /// Stan remanentu lokalizacji.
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
