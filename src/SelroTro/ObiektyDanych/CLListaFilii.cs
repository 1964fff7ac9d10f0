using System.Collections.Generic;
using System.Data;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// The list of branches.
    /// </summary>
    public static class CLListaFilii
    {
        /// <summary>
        /// All branches by id, each with its active warehouses.
        /// </summary>
        public static Dictionary<int, CLFilia> ZwrocWszystkieFilieMagazyny()
        {
            Dictionary<int, CLFilia> filie = new Dictionary<int, CLFilia>();
            foreach (DataRow dr in Polaczenie.Tabela("select filia_id, skrot from filie order by filia_id").Rows)
            {
                int filia = (int)dr["filia_id"];
                filie.Add(filia, new CLFilia { Skrot = dr["skrot"].ToString(), Magazyny = CLMagazyn.ZwrocMagazyny(filia) });
            }
            return filie;
        }
    }
}
