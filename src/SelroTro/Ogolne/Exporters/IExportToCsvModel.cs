namespace SelroTro.Ogolne.Exporters
{
    /// <summary>
    /// A row for a CSV file: the column header line, and the row itself through ToString.
    /// </summary>
    public interface IExportToCsvModel
    {
        string GetHeadersToExportToCsv();
    }
}
