using System;
using System.Data;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Remanent: liczenie artykułu w migawce (edycja, blokada, skanowanie).
    /// </summary>
    public partial class ZWRemanent
    {
        public string ZablokujArtykulWMigawce(int nr_magazynu, int art_id, int uzyt_id)
        {
            throw new NotImplementedException("issue 5");
        }

        public void OdblokujArtykulSnapshot(int rs_id)
        {
            throw new NotImplementedException("issue 5");
        }

        public string OdswiezArtykulZMigawki(int rs_id)
        {
            throw new NotImplementedException("issue 5");
        }

        public decimal ZwrocStanRZDoRem(int art_id, int nr_magazynu)
        {
            throw new NotImplementedException("issue 5");
        }

        public bool AktualizujArtykulRemanent(int art_id, int nr_magazynu, decimal ilosc, string uwagi, int uzyt_id, bool skan)
        {
            throw new NotImplementedException("issue 5");
        }

        public int OdczytajRS_ID(int art_id, int nr_magazynu, int mig_id)
        {
            throw new NotImplementedException("issue 5");
        }

        public string ZeskanujArtykulRemanent(int art_id, int nr_magazynu, string kod_kreskowy, int ilosc, int uzyt_id)
        {
            throw new NotImplementedException("issue 5");
        }

        public DataTable ZaladujListeZeskanowanych(int rs_id)
        {
            throw new NotImplementedException("issue 5");
        }

        public bool UsunPozycjeSkanRemanent(int rskan_id, int art_id, int nr_magazynu, decimal ilosc, int uzyt_id)
        {
            throw new NotImplementedException("issue 5");
        }
    }
}
