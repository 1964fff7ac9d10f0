using System.Windows.Forms;

namespace SelroTro.Dokumenty
{
    /// <summary>
    /// Okno dokumentów; tu tylko tryby, w jakich otwiera się pozycje dokumentu.
    /// </summary>
    public class FmDokumenty : Form
    {
        public enum TrybDokumentow
        {
            PodgladDokumentow,
            EdycjaDokumentow,
            REMANENT
        }
    }
}
