namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// The MinR stocktake shortage document (rodzaj "Y").
    /// </summary>
    public class CLDokumentMag : CLDokumentBase
    {
        public CLDokumentMag(int filia) : base(filia)
        {
        }

        public static CLDokumentMag ZwrocDokumentMag(int dok_id)
        {
            return Wczytaj(dok_id, "Y", f => new CLDokumentMag(f));
        }
    }
}
