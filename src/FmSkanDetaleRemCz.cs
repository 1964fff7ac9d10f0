using System.Windows.Forms;
using SelroTro.RemanentRynek.PartialInventory.Model;

namespace SelroTro.RemanentRynek
{
    /// <summary>
    /// Skany jednego artykułu w jednej lokalizacji remanentu częściowego.
    /// </summary>
    public class FmSkanDetaleRemCz : Form
    {
        public FmSkanDetaleRemCz(int nr_magazynu, PartialInvetoryUI obj)
        {
        }
    }
}
