using System;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;

namespace SelroTro.Artykuly
{
    /// <summary>
    /// Wybór artykułu z listy artykułów magazynu.
    /// </summary>
    public class FmArtykuly : Form
    {
        public FmArtykuly(object par)
        {
        }

        public bool Wybor_Enter { get; set; }

        public void UstawMagazynFilie(int filia, int nr_magazynu)
        {
            throw new NotImplementedException("issue 4");
        }

        public CLArtykul ZwrocWybranyArtykul()
        {
            throw new NotImplementedException("issue 4");
        }
    }
}
