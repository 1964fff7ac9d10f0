using System;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;

namespace SelroTro.WydrukEtykiet
{
    /// <summary>
    /// Wydruk etykiety artykułu na drukarce Zebra.
    /// </summary>
    public class FmWydrukEtykiet : Form
    {
        public FmWydrukEtykiet(object par)
        {
        }

        public void WybranyArtykul(CLArtykul artykul)
        {
            throw new NotImplementedException("issue 5");
        }
    }
}
