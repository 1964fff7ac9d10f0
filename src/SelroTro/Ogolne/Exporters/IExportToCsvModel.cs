namespace SelroTro.Ogolne.Exporters
{
    /// <summary>
    /// Wiersz do pliku CSV: nagłówek kolumn, a sam wiersz przez ToString.
    /// </summary>
    public interface IExportToCsvModel
    {
        string GetHeadersToExportToCsv();
    }
}
