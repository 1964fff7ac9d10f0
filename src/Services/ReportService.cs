/*
 * Builds the end-of-inventory-year report and saves it to a file. GenerateReport loads rows from
 * ZWRemanent for the given input and adds the header, summary and branch/warehouse lines that the
 * input's AddOptions ask for. SaveReport needs GenerateReport to have run first, since both share
 * Result. A save starts column preparation on a background task, shows a file dialog, then waits
 * for the prepared rows and hands them to the exporter. CSV saves prepare quoted copies of the
 * rows instead of Result itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelroTro.MotoDB.Reports.EndOfInvetoryYear.Models;
using SelroTro.Ogolne.Exporters;
using SelroTro.ObiektyDanych.DanePodmiotuGosp;
using SelroTro.RemanentRynek.Abstract;
using SelroTro.RemanentRynek.Utilities;
using SelroTro.Raporty.Models;
using SelroTro.Zwrotnica;
using System.Threading.Tasks;

namespace SelroTro.RemanentRynek.Services
{
    internal class ReportService : IReportService
    {
        /// <summary>
        /// Writes the prepared rows, header and summary to the chosen file.
        /// </summary>
        private readonly IExporter _saveService;
        private InputEOIYReportData _data;
        /// <summary>
        /// Null until GenerateReport runs; each GenerateReport call replaces it.
        /// </summary>
        private ResultReportData Result { get; set; }
        /// <summary>
        /// Set by the caller and passed to Utility.PrepareSaveHandlerData for both formats to pick
        /// the exported columns.
        /// </summary>
        public List<string> SelectedColumns { get; set; }
        private ZWRemanent _zw;

        public ReportService(InputEOIYReportData data)
        {
            _data = data;
            _saveService = new Exporter();
            _zw = new ZWRemanent();
        }

        public void GenerateReport()
        {
            Result = _zw.ZwrocDaneRaportKonfiguracja(_data);
            if (_data.AddOptions.Header)
            {
                Result.Header = FillHeader();
            }
            if (_data.AddOptions.Summary)
            {
                Result.Summary = FillSummary(Result.Data);
            }
            if (_data.AddOptions.ReportCompanySource)
            {
                Result.ReportCompanySource = FillCompanySource(_data);
            }
        }

        private List<string> FillCompanySource(InputEOIYReportData data)
        {
            var result = new List<string>();
            // -1 means no branch or warehouse was chosen. For example, BranchId -1 with
            // WarehouseId 5 gives only the warehouse line, and both -1 give an empty list.
            if (data.BranchId != -1)
            {
                result.Add($"Nazwa filii: {data.BranchAlias}");
            }
            if (data.WarehouseId != -1)
            {
                result.Add($"Nazwa magazynu: {data.WarehouseName}");
            }
            return result;
        }

        private List<string> FillHeader()
        {
            var result = new List<string>();
            DanePodmiotuGospodarczego company = new DanePodmiotuGospodarczego().ZwrocDaneOPodmiocieGosp();
            result.Add(company.DanePodstawowe.Nazwa);
            // Street and house number joined by a space, then a slash and the unit number. For
            // example, Main, 5 and 2 give "Main 5/2".
            result.Add(company.Adres.Ulica + " " + company.Adres.NrDomu + "/" + company.Adres.NumerLokalu);
            result.Add(company.Adres.Kod + " " + company.Adres.Miasto);
            result.Add(company.DanePodstawowe.Nip);
            return result;
        }

        private List<string> FillSummary(List<KoniecRokuRemanentowego> data)
        { 
            var result = new List<string>();
            // An empty row list sums to 0 for both totals.
            decimal sumWartoscNetto = data.Select(s => s.WartoscNetto).Sum();
            decimal sumStanCalkowity = data.Select(s => s.StanCalkowity).Sum();
            // The summary holds two strings in this order: the net value total and then the total
            // stock. Only the net value is rounded, to 2 places with midpoints away from zero, so
            // 10.005 becomes 10.01. ToString uses the current culture's decimal separator.
            result.Add(Math.Round(sumWartoscNetto,2, MidpointRounding.AwayFromZero).ToString());
            result.Add(sumStanCalkowity.ToString());
            return result;
        }

        public void SaveReport(object options)
        { 

            // Shows an information box and exports nothing when no report was generated or it has
            // no rows.
            if(Result == null  || Result.Data.Any() != true)
            {
                MessageBox.Show("Nie znaleziono żadnych danych", "Informacja", MessageBoxButtons.OK);
                return;
            }
            // Options of any other type are ignored, and SavingFormats values other than Csv and
            // Xlsx reach default and do nothing.
            if (!(options is SavingFormats))
            {
                return;
            }
            switch ((SavingFormats)options)
            {
                //CVS
                case SavingFormats.Csv:
                    {
                        SaveToCsv(); break;
                    }
                //xlsx
                case SavingFormats.Xlsx:
                    {
                        SaveToXlsx(); break;
                    }
                default: break;
            }
        }

        private void SaveToXlsx() 
        {
            // Preparation runs while the user picks a file. data.Result further down blocks until
            // it finishes, and after a cancelled dialog the task still completes but its output
            // goes unused.
            var data = Task.Factory.StartNew(() => Utility.PrepareSaveHandlerData(SelectedColumns, Result));

            var dialog = SaveDialogOption("xlsx files (*.xlsx)|*.xlsx");
            if (dialog == null)
            {
                return;
            }
            // The source lines are added to a copy of Header, so a further save of the same result
            // does not repeat them.
            var header = new List<string>(Result.Header);
            if (Result.ReportCompanySource.Any())
            {
                header.AddRange(Result.ReportCompanySource);
            }
            _saveService.ExportToXlsxWithConfirmingCommunicate(data.Result, dialog.FileName, "Raport konczacy rok remanentowy", header, Result.Summary);
        }

        /// <summary>
        /// Copies of Result.Data with Prefix and Index wrapped in quotes, for one CSV save; Result
        /// itself stays as it is for later saves.
        /// </summary>
        private List<KoniecRokuRemanentowego> AddQuoteToData() 
        {
            // Only Prefix and Index are quoted. Every other listed field is copied as is.
            var result = Result.Data.Select(f => new KoniecRokuRemanentowego
            {
                Prefix = AddDoubleQuotes(f.Prefix),
                Index = AddDoubleQuotes(f.Index),
                StanCalkowity = f.StanCalkowity,
                Nazwa = f.Nazwa,
                CenaNetto = f.CenaNetto,
                JednostkaMiary = f.JednostkaMiary,
                DostawcaKontrahent = f.DostawcaKontrahent,
                NumerPz = f.NumerPz,
                StawkaVAT = f.StawkaVAT
            }).ToList();
            return result;
        }

        /// <summary>
        /// Wraps the value in quotes, doubling any quote inside it. A null value becomes ""
        /// in quotes.
        /// </summary>
        public string AddDoubleQuotes(string value) 
        {
            // For example, 12"A becomes "12""A".
            return "\""+ value?.Replace("\"", "\"\"") + "\"";
        }

        private void SaveToCsv()
        {
            // Quoting has to finish before preparation starts, because the background task reads
            // the quoted rows.
            var quoted = new ResultReportData { Data = AddQuoteToData() };

            // Here quoted carries only Data, so preparation sees the quoted rows. The header and
            // summary still come from Result.
            var data = Task<IEnumerable<IExportToCsvModel>>.Factory.StartNew(() => Utility.PrepareSaveHandlerData(SelectedColumns, quoted));
            
            var dialog = SaveDialogOption("csv files (*.csv)|*.csv");
            if (dialog == null)
            {
                return;
            }
            var header = new List<string>(Result.Header);
            if (Result.ReportCompanySource.Any())
            {
                header.AddRange(Result.ReportCompanySource);
            }
            _saveService.ExportToCsvWithConfirmingCommunicate(data.Result, dialog.FileName, header, Result.Summary);
        }

        private SaveFileDialog SaveDialogOption(string filter)
        {
            // Returns the dialog only when the user confirms with OK. Cancelling or closing gives
            // null, which both save methods treat as an abort.
            var saveFileDialog = new SaveFileDialog
            {
                Filter = filter,
                FilterIndex = 2,
                RestoreDirectory = true,
            };
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                return saveFileDialog;
            }
            return null;
        }
    }
}
