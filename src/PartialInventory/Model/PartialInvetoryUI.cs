/*
 * Row data for a partial inventory view: location, article identity and name, counted state
 * against optional total and difference, user, and two dates.
 */
using System;

namespace SelroTro.RemanentRynek.PartialInventory.Model
{
    public class PartialInvetoryUI
    {
        public decimal LocationID { get; set; }

        public string Location { get; set; }

        public string Prefiks { get; set; }

        public string Index { get; set; }

        public string PrefiksIndex { get; set; }

        public string Nazwa { get; set; }

        public decimal? TotalStateLocation { get; set; }

        public decimal StateDetected { get; set; }
        /// <summary>
        /// Nullable like TotalStateLocation; nothing here derives it from the other two values.
        /// </summary>
        public decimal? Difference { get; set; }

        public string User { get; set; }

        public int ArticleID { get; set; }

        public DateTime Date { get; set; }
        public DateTime ChangeDate { get; set; }

        public bool Block { get; set; } = false;
    }
}
