using System;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Dokument (PlusR, MinR): nagłówek i operacje wspólne dla rodzajów dokumentów.
    /// </summary>
    public abstract class CLDokumentBase
    {
        protected readonly int filia;

        protected CLDokumentBase(int filia)
        {
            this.filia = filia;
        }

        public int DokId { get; set; }

        public string Rodzaj { get; set; }

        public string Numer { get; set; }

        public string NrDokPowiazanego { get; set; }

        public DateTime DataWystawienia { get; set; }

        public decimal Netto { get; set; }

        public decimal Vat { get; set; }

        public string StanWydrukowania { get; set; }

        public string Uwagi { get; set; }

        public decimal Kurs { get; set; }

        public string Status { get; set; }

        public int EdycjaId { get; set; }

        public int Znacznik { get; set; }

        public int KontrId { get; set; }

        public int NrWaluty { get; set; }

        public string ZwrocWartoscTekstPLN()
        {
            throw new NotImplementedException("issue 7");
        }

        public bool ZablokujDokument(bool zablokuj)
        {
            throw new NotImplementedException("issue 7");
        }

        public void WydrukujDokument(bool drukuj, bool podglad)
        {
            throw new NotImplementedException("issue 7");
        }
    }
}
