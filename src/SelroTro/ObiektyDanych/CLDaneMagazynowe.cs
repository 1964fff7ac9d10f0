namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Dane artykułu w jednym magazynie.
    /// </summary>
    public class CLDaneMagazynowe
    {
        public string Lokalizacja { get; set; }
    }
}
