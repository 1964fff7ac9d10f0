using System.Windows.Forms;
using SelroTro.ObiektyDanych;

namespace SelroTro.Dokumenty
{
    /// <summary>
    /// Pozycje dokumentu: podgląd albo edycja.
    /// </summary>
    public class FmPozycje : Form
    {
        public FmPozycje(CLDokumentBase dokument, FmDokumenty.TrybDokumentow tryb, bool zmiana_podgladu, bool korekta, bool remanent, bool zwrot)
        {
        }
    }
}
