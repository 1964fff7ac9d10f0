using System.Windows.Forms;

namespace SelroTro.Komponenty
{
    /// <summary>
    /// Separator line in a window: a plain control that draws only its background, so the
    /// designer makes it a line by its size (height 1) and BackColor.
    /// </summary>
    public class kLinia : Control
    {
    }
}
