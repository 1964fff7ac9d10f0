/*
 * Reads every branch from filie, ordered by id, into id-and-name objects. A NULL name becomes an
 * empty string through ToString.
 */
using System.Collections.Generic;
using System.Data;
using SelroTro.Ogolne.Models.Inventory;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Deliveries: the branches the stock can come from.
    /// </summary>
    public class ZWDostawa
    {
        public List<InventoryVerificationBranch> GetBranches()
        {
            List<InventoryVerificationBranch> filie = new List<InventoryVerificationBranch>();
            foreach (DataRow r in Polaczenie.Tabela("select filia_id, nazwa from filie order by filia_id").Rows)
                filie.Add(new InventoryVerificationBranch { BranchId = (int)r["filia_id"], BranchName = r["nazwa"].ToString() });
            return filie;
        }
    }
}
