namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// The PlusR stocktake surplus document (rodzaj "N").
    /// </summary>
    public class CLDokumentSp : CLDokumentBase
    {
        public CLDokumentSp(int filia) : base(filia)
        {
        }

        public static CLDokumentSp ZwrocDokumentSp(int dok_id)
        {
            return Wczytaj(dok_id, "N", f => new CLDokumentSp(f));
        }
    }
}
