/*
 * Holds one warehouse's stock row for an article; CLArtykul.WypelnijDaneMagazynowe fills it and
 * keys it by NrMagazynu.
 */
namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// An article's data in one warehouse.
    /// </summary>
    public class CLDaneMagazynowe
    {
        public int NrMagazynu { get; set; }

        public string NazwaMagazynu { get; set; }

        public string Lokalizacja { get; set; }

        public string Strefa { get; set; }

        /// <summary>
        /// Filled from the lokalizacja_strefa column.
        /// </summary>
        public string Regal { get; set; }

        public decimal StanCalkowity { get; set; }

        public decimal StanWz { get; set; }

        public decimal StanRezerwacji { get; set; }
    }
}
