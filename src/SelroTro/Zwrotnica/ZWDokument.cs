using SelroTro.ObiektyDanych.CLUzytkownik;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Operacje na dokumentach: kasowanie PlusR, zwolnienie dokumentu z edycji.
    /// </summary>
    public class ZWDokument
    {
        /// <summary>
        /// Usuwa otwarty PlusR razem z pozycjami, gdy nie edytuje go ktoś inny.
        /// </summary>
        public bool SkasujProformePlus(int dok_id, int uzyt_id)
        {
            return Polaczenie.Wykonaj("delete from dokumenty where dok_id = @p0 and rodzaj = 'N' and status = 'Z' and edycja_id in (0, @p1)", dok_id, uzyt_id) > 0;
        }

        /// <summary>
        /// Zdejmuje blokadę edycji założoną przez użytkownika (0: zalogowanego); wymus zdejmuje
        /// każdą.
        /// </summary>
        public void ZwolnijDokumentDoEdycji(int dok_id, string rodzaj, bool wymus, int uzyt_id)
        {
            if (uzyt_id == 0)
                uzyt_id = Uzytkownik.Uzyt_id;
            Polaczenie.Wykonaj("update dokumenty set edycja_id = 0 where dok_id = @p0 and rodzaj = @p1 and (@p2 or edycja_id = @p3)", dok_id, rodzaj, wymus, uzyt_id);
        }
    }
}
