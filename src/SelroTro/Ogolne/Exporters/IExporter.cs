using System.Collections.Generic;

namespace SelroTro.Ogolne.Exporters
{
    /// <summary>
    /// Zapis wierszy do pliku CSV lub XLSX z nagłówkiem i podsumowaniem, z komunikatem o zapisie.
    /// </summary>
    public interface IExporter
    {
        void ExportToCsvWithConfirmingCommunicate(IEnumerable<IExportToCsvModel> data, string fileName, List<string> header, List<string> summary);

        void ExportToXlsxWithConfirmingCommunicate(IEnumerable<IExportToXlsxModel> data, string fileName, string sheetName, List<string> header, List<string> summary);
    }
}
