using System;
using System.Data;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Remanent: import i eksport ilości, podsumowanie, lokalizacja, przeniesienie RZ na MinR.
    /// </summary>
    public partial class ZWRemanent
    {
        public string[] ImportujStany(string[] linie, int uzyt_id, int nr_magazynu)
        {
            throw new NotImplementedException("issue 6");
        }

        public DataTable ZaladujSnapshotEksport(string filtr, DateTime data_dodania, bool tylko_dodatnie, int tryb)
        {
            throw new NotImplementedException("issue 6");
        }

        public string PodsumowanieRem(int nr_magazynu)
        {
            throw new NotImplementedException("issue 6");
        }

        public string[] ZaladujArtykulyDoEksportuRemanent(int nr_magazynu, bool tylko_roznice)
        {
            throw new NotImplementedException("issue 6");
        }

        public bool AktualizujLokalizacje(int nr_magazynu, int uzyt_id, string lokalizacja, int rs_id, int art_id)
        {
            throw new NotImplementedException("issue 6");
        }

        public int PrzeniesRZNaMinR(int nr_magazynu, int uzyt_id)
        {
            throw new NotImplementedException("issue 6");
        }
    }
}
