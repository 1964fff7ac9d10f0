using System;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Remanent: wykonanie i usuwanie migawki stanów.
    /// </summary>
    public partial class ZWRemanent
    {
        public string[] SprawdzDanePrzedMigawka(string filtr, bool roznice, int art_id, int nr_magazynu, out string[] klucze)
        {
            throw new NotImplementedException("issue 4");
        }

        public string[] PrzygotujDaneDoMigawki(int nr_magazynu, string warunek, bool roznice, int uzyt_id, int art_id, bool zerowanie, bool tylko_niezerowe)
        {
            throw new NotImplementedException("issue 4");
        }

        public string[] ZaladujSnapshotTylkoRoznice(string filtr, int nr_magazynu, string filtr_migawki, DateTime data_dodania)
        {
            throw new NotImplementedException("issue 4");
        }

        public bool UsunSnapshot(int nr_magazynu, DateTime data_dodania, string filtr, bool tylko_niepoliczone)
        {
            throw new NotImplementedException("issue 4");
        }

        public bool SprawdzCzyJestMigawka()
        {
            throw new NotImplementedException("issue 4");
        }
    }
}
