using System.Windows.Forms;

namespace SelroTro.Komponenty
{
    /// <summary>
    /// Linia oddzielająca w oknie: kontrolka wysokości 1 w kolorze tła.
    /// </summary>
    public class kLinia : Control
    {
    }
}
