/*
 * Names the article list columns; each member's value is its declaration position, from 0 to 8.
 */
namespace SelroTro.RemanentRynek.PartialInventory.Enums
{
    public enum ArticlesColumnsOrder
    {
        LOKALIZACJA,
        PREFIKS,
        INDEKS,
        PREFIKS_INDEKS,
        NAZWA,
        STAN_CALKOWITY_LOKALIZACJI,
        STAN_STWIERDZONY,
        ROZNICA,
        UZYTKOWNIK
    }
}
