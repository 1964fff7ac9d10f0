using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelroTro.Ogolne;

namespace SelroTro.ModulBazowy
{
    /// <summary>
    /// A module window: the module's description for the registry, icons, texts and the parameter
    /// by which the module host steers the window ("f" resets the module).
    /// </summary>
    public class FmModulBazowy : Form
    {
        public string Nazwa = "";
        public string Opis = "";
        public string Wersja = "";
        public bool Instalacja;
        public string TypModulu = "";
        public string Kod = "";
        public Image Ikona;
        public int KontrId;
        public Dictionary<string, Image> ListaIkon = new Dictionary<string, Image>();
        public CLKomunikaty Teksty = new CLKomunikaty();

        private object parametrModulu = "";

        public FmModulBazowy()
        {
            KeyPreview = true;
            ListaIkon["Remanent"] = new Bitmap(16, 16);
        }

        public object ParametrModulu
        {
            get { return parametrModulu; }
            set
            {
                parametrModulu = value;
                UstawParametrModulu();
            }
        }

        protected virtual void UstawParametrModulu()
        {
        }
    }
}
