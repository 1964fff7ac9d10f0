/*
 * Fills the location-status list view and the branch and warehouse combo boxes. SetColumns creates
 * three columns and AddRow writes into them by the ColumnName indices, so both must keep the same
 * order. SetDropdpownList keeps the lists it loads in Branches and Warehouses, which
 * Utility.SetChosenBranch and SetChosenWarehouse later search by the name the user picked.
 */
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne.Models;
using SelroTro.Ogolne.Models.Inventory;
using SelroTro.RemanentRynek.Abstract;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SelroTro.RemanentRynek.Services
{
    public class UIElementHandler
    {
        private readonly IWarehouseAndBranchHandlerService _service;

        public List<WarehouseSimpleDTO> Warehouses { get; private set; }
        public List<InventoryVerificationBranch> Branches { get; private set; }

        /// <summary>
        /// Positions of the columns added in SetColumns; reordering either one shifts which text
        /// lands under which header.
        /// </summary>
        private enum ColumnName
        {
            Magazyn = 0,
            Nazwa_lokalizacji = 1,
            Status_lokalizacji = 2
        }

        public UIElementHandler()
        {
            _service = new WarehouseAndBranchHandlerService();
        }

        public void SetColumns(ContainerListView clv)
        {
            clv.Columns.Add("Magazyn", 100);
            clv.Columns.Add("Nazwa lokalizacji", 100);
            clv.Columns.Add("Status remanentu", 100);
        }

        public void SortColumnOption(ContainerListView clv)
        {
            clv.Columns[(int)ColumnName.Magazyn].SortDataType = SortDataType.String;
            clv.Columns[(int)ColumnName.Nazwa_lokalizacji].SortDataType = SortDataType.String;
            clv.Columns[(int)ColumnName.Status_lokalizacji].SortDataType = SortDataType.String;
        }

        public void AddDataToContainer(ContainerListView clv, InventoryLocalisationStatus[] localisation)
        {
            clv.BeginUpdate();

            // Clearing first makes each call replace the rows rather than append to them;
            // BeginUpdate and EndUpdate bracket the whole refill.
            clv.Items.Clear();

            for (var i = 0; i < localisation.Length; i++)
            {
                AddRow(clv, localisation[i]);
            }

            clv.EndUpdate();
        }

        private void AddRow(ContainerListView clv, InventoryLocalisationStatus localisation)
        {
            // Null entries in the array are skipped without a row.
            if (clv == null || localisation == null) return;
            var item = clv.Items.Add("");
            item.SubItems[(int)ColumnName.Magazyn].Text = localisation.WarehouseName;
            item.SubItems[(int)ColumnName.Nazwa_lokalizacji].Text = localisation.LocalisationName;
            // The status cell shows the translated text of LocalisationStatus(), while Tag keeps
            // the whole object so a row can be mapped back to its status record.
            item.SubItems[(int)ColumnName.Status_lokalizacji].Text = InventoryLocalisationStatus.Translate(localisation.LocalisationStatus());
            item.Tag = localisation;
        }

        /// <summary>
        /// An empty branch list leaves the branch combo empty, and the warehouses are filled all
        /// the same; SetChosenBranch and SetChosenWarehouse depend on these lists.
        /// </summary>
        public void SetDropdpownList(ComboBox cbBranch, ComboBox cbWarehouse)
        {
            if (cbBranch != null)
            {
                // Reassigned on every call with a branch combo, replacing any earlier list even
                // when the new one is null or empty.
                Branches = _service.GetAllBranches();

                if (Branches != null && Branches.Any())
                {
                    // The combo shows only names; SetChosenBranch turns the selected name back
                    // into an id by matching it against Branches.
                    var branchDataSource = new BindingSource
                    {
                        DataSource = Branches.Select(s => s.BranchName).ToList()
                    };

                    cbBranch.DataSource = branchDataSource;
                }
            }

            if (cbWarehouse != null)
            {
                Warehouses = _service.GetAllActiveWarehouses();

                // Returning here only skips binding the warehouse combo, since this is the
                // method's last step.
                if (Warehouses == null || !Warehouses.Any()) return;
                var warehouseDataSource = new BindingSource
                {
                    DataSource = Warehouses.Select(s => s.WarehouseName).ToList()
                };

                cbWarehouse.DataSource = warehouseDataSource;
            }
        }
    }
}
