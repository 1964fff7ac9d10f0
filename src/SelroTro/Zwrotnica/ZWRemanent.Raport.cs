using System;
using SelroTro.MotoDB.Reports.EndOfInvetoryYear.Models;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Raport kończący rok remanentowy.
    /// </summary>
    public partial class ZWRemanent
    {
        public ResultReportData ZwrocDaneRaportKonfiguracja(InputEOIYReportData data)
        {
            throw new NotImplementedException("issue 11");
        }
    }
}
