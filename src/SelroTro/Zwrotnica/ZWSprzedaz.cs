namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Operacje na dokumentach rozchodu: kasowanie MinR.
    /// </summary>
    public class ZWSprzedaz
    {
        /// <summary>
        /// Anuluje otwarty MinR (status S, pozycje zostają), gdy nie edytuje go ktoś inny.
        /// </summary>
        public bool SkasujMinusR(int dok_id, int uzyt_id)
        {
            return Polaczenie.Wykonaj("update dokumenty set status = 'S', edycja_id = 0 where dok_id = @p0 and rodzaj = 'Y' and status = 'Z' and edycja_id in (0, @p1)", dok_id, uzyt_id) > 0;
        }
    }
}
