using System.Collections.Generic;

namespace SelroTro.Ogolne.Exporters
{
    /// <summary>
    /// Wiersz do skoroszytu XLSX: nagłówki kolumn i wartości komórek.
    /// </summary>
    public interface IExportToXlsxModel
    {
        IEnumerable<string> GetHeadersToExportToXlsx();

        IEnumerable<object> GetRowObjectsToExportToXlsx();
    }
}
