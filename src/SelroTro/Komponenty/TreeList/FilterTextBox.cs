using System.Windows.Forms;

namespace SelroTro.Komponenty.TreeList
{
    /// <summary>
    /// Text box that filters a ContainerListView: assigned to the list's FilterTextBox property,
    /// every change of its text narrows the shown rows to those with the text in any cell.
    /// </summary>
    public class FilterTextBox : TextBox
    {
        private string toolTipEraseText;
        private ToolTip podpowiedz;

        /// <summary>
        /// Tooltip shown over the box; null or empty shows none.
        /// </summary>
        public string ToolTipEraseText
        {
            get { return toolTipEraseText; }
            set
            {
                toolTipEraseText = value;
                if (podpowiedz == null && !string.IsNullOrEmpty(value))
                {
                    podpowiedz = new ToolTip();
                }
                if (podpowiedz != null)
                {
                    podpowiedz.SetToolTip(this, value ?? "");
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && podpowiedz != null)
            {
                podpowiedz.Dispose();
                podpowiedz = null;
            }
            base.Dispose(disposing);
        }
    }
}
