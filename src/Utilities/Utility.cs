/*
 * Turns the report form's checkbox and radio-button states into the input model for the
 * end-of-year inventory report, and turns the report's result lines back into per-row SaveHandler
 * objects for export. Column choices arrive as the Text of list view items and are matched against
 * nine fixed names: once in Column to build the Columns list, and once in GetSingleValue to read
 * the matching field of a result line. A name outside that set throws in either place. The
 * SetChosen methods return -1 when nothing applies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroTro.Komponenty.TreeList;
using SelroTro.MotoDB.Reports.EndOfInvetoryYear.Models;
using SelroTro.Raporty.Models;
using SelroTro.RemanentRynek.Services;

namespace SelroTro.RemanentRynek.Utilities
{

    public static class Utility
    {
        /// <summary>
        /// RepType and SavFormats throw when none of their flags is set;
        /// UserInputValidation.CheckUserInput rejects the same empty choices with a message
        /// instead.
        /// </summary>
        public static InputEOIYReportData GenerateMainReportDataObject(bool cbAddCompanyName, bool cbAddSummary, bool rbAveragePrice, bool rbPZPrice, bool rbCSV, bool rbXLSX, bool rbPDF, List<ContainerListViewItem> _tempSelected, int warehouseId, int branchId, string warehouseName, string branchAlias)
        {
            var inputModel = new InputEOIYReportData
            {
                WarehouseId = warehouseId,
                BranchId = branchId,
                AddOptions = AddOptions(cbAddCompanyName, cbAddSummary, SetReportSource(warehouseName, branchAlias)),
                RepType = RepType(rbAveragePrice, rbPZPrice),
                SaveForm = SavFormats(rbCSV, rbXLSX, rbPDF),
                Columns = ChosenColumns(_tempSelected),
                WarehouseName = warehouseName,
                BranchAlias = branchAlias
            };

            return inputModel;
        }

        private static bool SetReportSource(string warehouseName, string branchAlias)
        {
            // True when at least one name is given; for example, an empty warehouse name with
            // branch alias "X" still yields true, and only both null or empty gives false.
            return string.IsNullOrEmpty(warehouseName) && string.IsNullOrEmpty(branchAlias) ? false : true;
        }

        private static AdditionalOptions AddOptions(bool cbAddCompanyName, bool cbAddSummary, bool cbReportSource)
        {
            return new AdditionalOptions
            {
                Header = cbAddCompanyName,
                Summary = cbAddSummary,
                ReportCompanySource = cbReportSource
            };
        }

        private static ReportType RepType(bool rbAveragePrice, bool rbPZPrice)
        {
            ReportType reportType;
            // rbAveragePrice maps to ReportType.ToLastPz and is checked first, so it wins when
            // both flags are true; rbPZPrice maps to CurrentPz.
            if (rbAveragePrice == true)
                reportType = ReportType.ToLastPz;
            else if (rbPZPrice == true)
                reportType = ReportType.CurrentPz;
            else
                throw new Exception("Nie wybrano żadnego typu raportu");

            return reportType;
        }

        public static SavingFormats SavFormats(bool rbCSV, bool rbXLSX, bool rbPDF)
        {
            SavingFormats format;
            // Checked in the order CSV, XLSX, PDF; the first true flag decides the format.
            if (rbCSV == true)
                format = SavingFormats.Csv;
            else if (rbXLSX == true)
                format = SavingFormats.Xlsx;
            else if (rbPDF == true)
                format = SavingFormats.Pdf;
            else
                throw new ArgumentOutOfRangeException("Nie wybrano żadnego formatu zapisu");

            return format;
        }

        internal static string SetVariableNameIfChecked(bool @checked, string name)
        {
            // Yields the name only when its box is checked, otherwise an empty string.
            return !@checked ? string.Empty : name;
        }

        internal static int SetChosenBranch(bool @checked, string selectedText, UIElementHandler uiService)
        {
            // Returns -1 for an unchecked box, an empty selection or a missing handler.
            if(!@checked) return -1;
            if(string.IsNullOrEmpty(selectedText)) return -1;
            if (uiService == null) return -1;
            // Matches the combo text against the Branches loaded by SetDropdpownList; First takes
            // the first branch with that name and throws InvalidOperationException when none
            // matches.
            return uiService.Branches.First(f => f.BranchName == selectedText).BranchId;
        }

        internal static int SetChosenWarehouse(bool @checked, string selectedText, UIElementHandler uiService)
        {
            if (!@checked) return -1;
            if (string.IsNullOrEmpty(selectedText)) return -1;
            if (uiService == null) return -1;
            // Returns the WarehouseNumber of the first warehouse whose name equals the selected
            // text; as with branches, no match throws.
            return uiService.Warehouses.First(f => f.WarehouseName == selectedText).WarehouseNumber;
        }

        internal static List<string> GetChosenColumns(List<ContainerListViewItem> tempSelected)
        {
            var chosenColumns = new List<string>();
            // Collects the items' Text in list order; these are the same names GetSingleValue
            // understands.
            tempSelected.ForEach(f => chosenColumns.Add(f.Text));

            return chosenColumns;
        }

        private static List<Columns> ChosenColumns(List<ContainerListViewItem> _tempSelected)
        {
            var columns = new List<Columns>();
            foreach (var item in _tempSelected)
            {
                columns.Add(Column(item.Text));
            }

            return columns;
        }

        private static Columns Column(string name)
        {
            // Names must match exactly, including case and the spelling "Wartośc_netto"; any other
            // text throws.
            switch (name)
            {
                case "Prefiks":
                    return Columns.Prefix;
                case "Indeks":
                    return Columns.Index;
                case "Stan_calkowity":
                    return Columns.StanCalkowity;
                case "Cena_netto":
                    return Columns.CenaNetto;
                case "Wartośc_netto":
                    return Columns.WartoscNetto;
                case "Jednostka_miary":
                    return Columns.JednostkaMiary;
                case "Dostawca_kontrahent":
                    return Columns.DostawcaKontrahent;
                case "Numer_Pz":
                    return Columns.NumerPz;
                case "Stawka_VAT":
                    return Columns.StawkaVAT;
                default:
                    throw new Exception("Nie znaleziono zaznaczonej kolumny");
            }
        }

        internal static IEnumerable<SaveHandler> PrepareSaveHandlerData(List<string> selectedColumns, ResultReportData data)
        {
            var SaveHandlerData = new List<SaveHandler>();
            // An empty column list or an empty result set gives an empty list.
            if (selectedColumns == null || !selectedColumns.Any()) return new List<SaveHandler>();
            if (data == null || !data.Data.Any()) return new List<SaveHandler>();

            foreach (var item in data.Data)
            {
                // Each result line becomes one SaveHandler whose values follow selectedColumns;
                // for example, columns ["Indeks", "Cena_netto"] give that line's Index, then its
                // CenaNetto.
                SaveHandlerData.Add(new SaveHandler(GetSelectedValues(item, selectedColumns), selectedColumns));
            }

            return SaveHandlerData;
        }

        private static IEnumerable<object> GetSelectedValues(KoniecRokuRemanentowego element, List<string> selectedColumns)
        {
            var output = new List<object>();

            foreach (var item in selectedColumns)
            {
                output.Add(GetSingleValue(element, item));
            }

            return output;
        }

        private static object GetSingleValue(KoniecRokuRemanentowego element, string item)
        {
            // Uses the same nine names as Column, but an unknown name here throws
            // ArgumentOutOfRangeException.
            switch (item)
            {
                case "Prefiks":
                    return element.Prefix;
                case "Indeks":
                    return element.Index;
                case "Stan_calkowity":
                    return element.StanCalkowity;
                case "Cena_netto":
                    return element.CenaNetto;
                case "Wartośc_netto":
                    return element.WartoscNetto;
                case "Jednostka_miary":
                    return element.JednostkaMiary;
                case "Dostawca_kontrahent":
                    return element.DostawcaKontrahent;
                case "Numer_Pz":
                    return element.NumerPz;
                case "Stawka_VAT":
                    return element.StawkaVAT;
                default:
                    throw new ArgumentOutOfRangeException("Nie rozpoznano wybranej kolumny podczas zapisywania raportu");
            }
        }
    }

}
