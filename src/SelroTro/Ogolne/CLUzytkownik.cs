namespace SelroTro.Ogolne
{
    /// <summary>
    /// CLUzytkownik.Uzytkownik for the files that import SelroTro.Ogolne: the same logged-in
    /// user as SelroTro.ObiektyDanych.CLUzytkownik.Uzytkownik.
    /// </summary>
    public static class CLUzytkownik
    {
        public class Uzytkownik : ObiektyDanych.CLUzytkownik.Uzytkownik
        {
        }
    }
}
