using SelroTro.ObiektyDanych.CLUzytkownik;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Document operations: deleting a PlusR and releasing a document from editing.
    /// </summary>
    public class ZWDokument
    {
        /// <summary>
        /// Deletes an open PlusR with its items, unless someone else is editing it.
        /// </summary>
        public bool SkasujProformePlus(int dok_id, int uzyt_id)
        {
            return Polaczenie.Wykonaj("delete from dokumenty where dok_id = @p0 and rodzaj = 'N' and status = 'Z' and edycja_id in (0, @p1)", dok_id, uzyt_id) > 0;
        }

        /// <summary>
        /// Removes the edit lock the user holds (0: the logged-in user); with wymus it removes any
        /// lock.
        /// </summary>
        public void ZwolnijDokumentDoEdycji(int dok_id, string rodzaj, bool wymus, int uzyt_id)
        {
            if (uzyt_id == 0)
                uzyt_id = Uzytkownik.Uzyt_id;
            Polaczenie.Wykonaj("update dokumenty set edycja_id = 0 where dok_id = @p0 and rodzaj = @p1 and (@p2 or edycja_id = @p3)", dok_id, rodzaj, wymus, uzyt_id);
        }
    }
}
