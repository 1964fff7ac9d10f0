namespace SelroTro.MotoDB.Reports.EndOfInvetoryYear.Models
{
    /// <summary>
    /// Columns of the year-end stocktake report.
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
