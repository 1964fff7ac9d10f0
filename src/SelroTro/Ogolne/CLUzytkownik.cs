namespace SelroTro.Ogolne
{
    /// <summary>
    /// CLUzytkownik.Uzytkownik dla plików, które importują SelroTro.Ogolne: ten sam zalogowany
    /// użytkownik co SelroTro.ObiektyDanych.CLUzytkownik.Uzytkownik.
    /// </summary>
    public static class CLUzytkownik
    {
        public class Uzytkownik : ObiektyDanych.CLUzytkownik.Uzytkownik
        {
        }
    }
}
