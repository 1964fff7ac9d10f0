using System.Collections.Generic;
using System.Windows.Forms;
using SelroTro.RemanentRynek.PartialInventory.Model;

namespace SelroTro.RemanentRynek
{
    /// <summary>
    /// Podsumowanie remanentu częściowego: ilości i wartości niedoborów i nadwyżek, z eksportem.
    /// </summary>
    public class FmPodsumWyborCz : Form
    {
        public FmPodsumWyborCz(int nr_magazynu, List<PartialInvetoryUI> pozycje)
        {
        }
    }
}
