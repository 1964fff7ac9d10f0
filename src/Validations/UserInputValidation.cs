/*
 * Checks that a report type and an output format are chosen. On the first missing choice it passes
 * a message to a fresh CLKomunikaty and returns false. The report type is checked before the
 * format.
 */
using SelroTro.Ogolne;

namespace SelroTro.RemanentRynek.Validations
{
    public static class UserInputValidation
    {
        public static CLKomunikaty Teksty;

        public static bool CheckUserInput(bool rbAveragePrice, bool rbPZPrice, bool rbXLSX, bool rbCSV, bool rbPDF)
        {
            Teksty = new CLKomunikaty();
            if (rbAveragePrice == false && rbPZPrice == false)
            {
                Teksty.Informacja("Żaden typ raportu nie został zaznaczony");
                return false;
            }
            if (rbXLSX == false && rbCSV == false && rbPDF == false)
            {
                Teksty.Informacja("Żaden format nie został wybrany");
                return false;
            }
            return true;
        }
    }
}
