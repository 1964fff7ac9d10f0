using System;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;

namespace SelroTro.Artykuly
{
    /// <summary>
    /// Dane magazynowe artykułu z lokalizacją do zmiany.
    /// </summary>
    public class FmDaneMagazynowe : Form
    {
        public FmDaneMagazynowe(CLArtykul artykul, CLDaneMagazynowe dane, int filia, CLArtykul.Tryb tryb)
        {
        }

        public string ZwrocLokalizacje()
        {
            throw new NotImplementedException("issue 6");
        }
    }
}
