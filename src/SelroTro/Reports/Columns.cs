namespace SelroTro.Reports
{
    /// <summary>
    /// Nazwy kolumn raportu kończącego rok remanentowy, jak je pokazuje okno raportu.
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
