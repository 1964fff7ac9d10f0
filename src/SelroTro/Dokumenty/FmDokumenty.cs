using System.Windows.Forms;

namespace SelroTro.Dokumenty
{
    /// <summary>
    /// The documents window; here only the modes in which a document's items are opened.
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
