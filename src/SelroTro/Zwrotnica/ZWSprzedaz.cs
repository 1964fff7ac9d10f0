namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Operations on issue documents: deleting a MinR.
    /// </summary>
    public class ZWSprzedaz
    {
        /// <summary>
        /// Cancels an open MinR (status S, its items stay), unless someone else is editing it.
        /// </summary>
        public bool SkasujMinusR(int dok_id, int uzyt_id)
        {
            return Polaczenie.Wykonaj("update dokumenty set status = 'S', edycja_id = 0 where dok_id = @p0 and rodzaj = 'Y' and status = 'Z' and edycja_id in (0, @p1)", dok_id, uzyt_id) > 0;
        }
    }
}
