namespace SelroTro.Raporty.Models
{
    /// <summary>
    /// Format pliku raportu.
    /// </summary>
    public enum SavingFormats
    {
        Csv,
        Xlsx,
        Pdf
    }
}
