using System.Windows.Forms;

namespace SelroTro.Komponenty.TreeList
{
    /// <summary>
    /// Text box that filters a ContainerListView: assigned to the list's FilterTextBox property,
    /// every change of its text narrows the shown rows to those with the text in any cell.
    /// </summary>
    public class FilterTextBox : TextBox
    {
        /// <summary>
        /// Set by the designers (to null); nothing shows it.
        /// </summary>
        public string ToolTipEraseText { get; set; }
    }
}
