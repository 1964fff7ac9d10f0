/*
 * A shorter column set without totals and differences, valued 0 to 6.
 */
namespace SelroTro.RemanentRynek.PartialInventory.Enums
{
    public enum ArticlesColumnsOrderPlus
    {
        LOKALIZACJA,
        PREFIKS,
        INDEKS,
        PREFIKS_INDEKS,
        NAZWA,
        STAN_STWIERDZONY,
        UZYTKOWNIK
    }
}
