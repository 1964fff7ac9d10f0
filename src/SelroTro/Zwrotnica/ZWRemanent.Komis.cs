using System;
using System.Collections.Generic;
using System.Linq;
using SelroTro.Ogolne.Models.Inventory;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Remanent komisu.
    /// </summary>
    public partial class ZWRemanent
    {
        public List<CommissionInventoryItem> GetCommissionInventoryItems(int warehouseId)
        {
            throw new NotImplementedException("issue 10");
        }

        public string PodsumowanieRemKomis(int nr_magazynu)
        {
            throw new NotImplementedException("issue 10");
        }

        public string[] ZaladujArtykulyDoEksportuRemanentKomis(int nr_magazynu, bool tylko_roznice)
        {
            throw new NotImplementedException("issue 10");
        }

        public InventoryLocalisationStatus[] GetWarehouseCommissionLocalisationsStatuses(int warehouseId)
        {
            throw new NotImplementedException("issue 10");
        }

        // Tymczasowo (issue 7/8), do zastąpienia przez issue 10: lokalizacje komisowe filii
        // w toku (status N) jako "magazyn: lokalizacja"; zamknięcie MinR komisu.
        public string[] ZwrocListeNiezaokoczonychLokKomisowych()
        {
            return Polaczenie.Tabela("select g.nazwa || ': ' || l.nazwa as lok from lokalizacje l join magazyny g on g.nr_magazynu = l.nr_magazynu " +
                "where g.filia_id = @p0 and l.komis and l.status = 'N' order by l.nr_magazynu, l.nazwa", Ogolne.CLOgolne.AktualnieWybranaFilia)
                .Rows.Cast<System.Data.DataRow>().Select(dr => dr["lok"].ToString()).ToArray();
        }

        private int ZamknijMinusRemKomis(int dok_id, int uzyt_id)
        {
            throw new NotImplementedException("issue 10");
        }
    }
}
