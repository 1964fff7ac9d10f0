namespace SelroTro.Raporty.Models
{
    /// <summary>
    /// Price in the report: the weighted average of the deliveries in stock, or each delivery's PZ price.
    /// </summary>
    public enum ReportType
    {
        ToLastPz,
        CurrentPz
    }
}
