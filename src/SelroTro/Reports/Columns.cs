namespace SelroTro.Reports
{
    /// <summary>
    /// Column names of the year-end stocktake report, as the report window shows them.
    /// </summary>
    public enum Columns
    {
        Prefiks,
        Indeks,
        Stan_calkowity,
        Cena_netto,
        Wartośc_netto,
        Jednostka_miary,
        Dostawca_kontrahent,
        Numer_Pz,
        Stawka_VAT
    }
}
