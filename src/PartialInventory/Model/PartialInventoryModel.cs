/*
 * Holds references to the form controls and settings of a partial inventory: two article list
 * views, two radio buttons, a filter box, a warehouse id and a not-zero flag.
 */
using SelroTro.Komponenty.TreeList;
using System.Windows.Forms;

namespace SelroTro.RemanentRynek.PartialInventory.Model
{
    public class PartialInventoryModel
    {
        public bool OnlyNotZero { get; set; }
        public ContainerListView ArticklesListView { get; set; }
        public ContainerListView ArticklesPlusListView { get; set; }

        public RadioButton RbDiffrences { get; set; }

        public RadioButton RbUnCountable { get; set; }
        public TextBox EdFiltr { get; set; }

        public int Warehouse_ID { get; set; }
    }
}
