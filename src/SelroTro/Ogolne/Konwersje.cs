using System;
using System.Globalization;

namespace SelroTro.Ogolne
{
    /// <summary>
    /// Conversions of the fields that the server returns as text ('|'-separated lines) and of
    /// DataRow values. An empty text, null or DBNull gives 0 or DateTime.MinValue; any other text
    /// that is not a number or a date throws FormatException.
    /// </summary>
    public static class Konwersje
    {
        /// <summary>
        /// Accepts both decimal separators: "12,5" and "12.5" give 12.5.
        /// </summary>
        public static decimal ToDecimal(this string tekst)
        {
            if (string.IsNullOrWhiteSpace(tekst))
            {
                return 0;
            }
            return decimal.Parse(tekst.Trim().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        public static int ToInt(this string tekst)
        {
            if (string.IsNullOrWhiteSpace(tekst))
            {
                return 0;
            }
            return int.Parse(tekst.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        public static int ToInt(this object wartosc)
        {
            if (wartosc == null || wartosc is DBNull)
            {
                return 0;
            }
            string tekst = wartosc as string;
            if (tekst != null)
            {
                return tekst.ToInt();
            }
            return Convert.ToInt32(wartosc, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads a date written in the current culture or in the ISO form "2024-01-31 10:15:00".
        /// </summary>
        public static DateTime ToDateTime(this string tekst)
        {
            if (string.IsNullOrWhiteSpace(tekst))
            {
                return DateTime.MinValue;
            }
            return DateTime.Parse(tekst.Trim(), CultureInfo.CurrentCulture);
        }
    }
}
