namespace SelroTro.Raporty.Models
{
    /// <summary>
    /// The report file's format.
    /// </summary>
    public enum SavingFormats
    {
        Csv,
        Xlsx,
        Pdf
    }
}
