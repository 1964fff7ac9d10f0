/*
 * Builds the year-end stocktake report from deliveries that still have stock left, filtered by
 * warehouse and branch, and turns each result row into a report line. The report type chooses
 * between a per-delivery query and a per-article aggregate. Both queries share the same FROM/WHERE
 * tail. Both run through one parameterised call, where the warehouse binds @p0 and the branch
 * binds @p1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SelroTro.MotoDB.Reports.EndOfInvetoryYear.Models;
using SelroTro.Raporty.Models;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// The report that ends the stocktake year.
    /// </summary>
    public partial class ZWRemanent
    {
        /// <summary>
        /// Returns the stock left from deliveries (PZ) in the chosen branch and warehouse (-1: all).
        /// CurrentPz gives a row per delivery with its purchase price; ToLastPz a row per article
        /// with the weighted average price and the supplier and number of the last PZ.
        /// </summary>
        public ResultReportData ZwrocDaneRaportKonfiguracja(InputEOIYReportData data)
        {
            // The left join keeps deliveries that have no supplier; coalesce turns their supplier
            // name into an empty string. Only rows with pozostalo > 0 enter, which also keeps the
            // aggregate's divisor above zero. Passing -1 for either parameter turns that filter
            // off.
            string zDostaw = " from dostawy d join artykuly a on a.art_id = d.art_id join magazyny g on g.nr_magazynu = d.nr_magazynu" +
                " left join kontrahenci k on k.kontr_id = d.kontr_id" +
                " where d.pozostalo > 0 and (@p0 = -1 or d.nr_magazynu = @p0) and (@p1 = -1 or g.filia_id = @p1)";
            string sql;
            // Any report type other than CurrentPz gets the per-article form. There the price is
            // weighted by the stock left: 2 units at 10 and 3 at 20 give (20 + 60) / 5 = 16.00.
            // The supplier and the PZ number are the first elements of arrays ordered newest
            // delivery first, with dost_id breaking ties on the date.
            if (data.RepType == ReportType.CurrentPz)
                sql = "select a.prefiks, a.indeks, a.nazwa, a.jednostka, trim_scale(a.stawka_vat)::text as stawka_vat," +
                    " trim_scale(d.pozostalo) as stan, d.cena_zakupu as cena, coalesce(k.nazwa, '') as dostawca, d.nr_pz" +
                    zDostaw + " order by a.prefiks, a.indeks, d.data, d.dost_id";
            else
                sql = "select a.prefiks, a.indeks, a.nazwa, a.jednostka, trim_scale(a.stawka_vat)::text as stawka_vat," +
                    " trim_scale(sum(d.pozostalo)) as stan, round(sum(d.pozostalo * d.cena_zakupu) / sum(d.pozostalo), 2) as cena," +
                    " (array_agg(coalesce(k.nazwa, '') order by d.data desc, d.dost_id desc))[1] as dostawca," +
                    " (array_agg(d.nr_pz order by d.data desc, d.dost_id desc))[1] as nr_pz" +
                    zDostaw + " group by a.art_id order by a.prefiks, a.indeks";

            // Header, Summary and ReportCompanySource are returned empty; only Data gets filled.
            ResultReportData wynik = new ResultReportData
            {
                Data = new List<KoniecRokuRemanentowego>(),
                Header = new List<string>(),
                Summary = new List<string>(),
                ReportCompanySource = new List<string>()
            };
            foreach (DataRow r in Polaczenie.Tabela(sql, data.WarehouseId, data.BranchId).Rows)
            {
                // stan and cena are cast straight to decimal, so both columns must come back as
                // numeric values. trim_scale only drops trailing zeros from the scale.
                wynik.Data.Add(new KoniecRokuRemanentowego
                {
                    Prefix = r["prefiks"].ToString(),
                    Index = r["indeks"].ToString(),
                    Nazwa = r["nazwa"].ToString(),
                    StanCalkowity = (decimal)r["stan"],
                    JednostkaMiary = r["jednostka"].ToString(),
                    CenaNetto = (decimal)r["cena"],
                    StawkaVAT = r["stawka_vat"].ToString(),
                    DostawcaKontrahent = r["dostawca"].ToString(),
                    NumerPz = r["nr_pz"].ToString()
                });
            }
            return wynik;
        }
    }
}
