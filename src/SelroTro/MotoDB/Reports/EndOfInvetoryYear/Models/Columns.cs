namespace SelroTro.MotoDB.Reports.EndOfInvetoryYear.Models
{
    /// <summary>
    /// Kolumny raportu kończącego rok remanentowy.
    /// </summary>
    public enum Columns
    {
        Prefix,
        Index,
        StanCalkowity,
        CenaNetto,
        WartoscNetto,
        JednostkaMiary,
        DostawcaKontrahent,
        NumerPz,
        StawkaVAT
    }
}
