using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelroTro.Ogolne;

namespace SelroTro.ModulBazowy
{
    /// <summary>
    /// Okno modułu: opis modułu dla rejestru, ikony, teksty i parametr, którym host modułów
    /// steruje oknem ("f" zeruje moduł).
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
