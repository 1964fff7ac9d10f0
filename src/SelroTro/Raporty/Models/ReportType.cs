namespace SelroTro.Raporty.Models
{
    /// <summary>
    /// Cena w raporcie: średnia do ostatniej PZ albo cena PZ dostawy.
    /// </summary>
    public enum ReportType
    {
        ToLastPz,
        CurrentPz
    }
}
