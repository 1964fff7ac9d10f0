using System;
using System.Collections.Generic;
using SelroTro.Ogolne.Models.Inventory;

namespace SelroTro.Zwrotnica
{
    /// <summary>
    /// Remanent częściowy: lokalizacje liczone na terminalach.
    /// </summary>
    public partial class ZWRemanent
    {
        public List<InventoryPartial> GetAllPositionFromSnapShot(int warehouseId, int branchId, string filter)
        {
            throw new NotImplementedException("issue 9");
        }

        public List<InventoryPartialScan> GetPositions(List<InventoryPartial> snapShotItems)
        {
            throw new NotImplementedException("issue 9");
        }

        public InventoryPartial LockSnapShotForEditing(int warehouseId, int articleId, decimal localisationId, int userId)
        {
            throw new NotImplementedException("issue 9");
        }

        public void ReleaseTheLock(int articleId, decimal localisationId)
        {
            throw new NotImplementedException("issue 9");
        }

        public InventoryLocalisationStatus[] GetLocalisationStatus()
        {
            throw new NotImplementedException("issue 9");
        }

        public InventoryLocalisationStatus[] GetWarehouseLocalisationsStatuses(int warehouseId)
        {
            throw new NotImplementedException("issue 9");
        }

        public void ResetPartialRemanentScan(int userId, int localisationId)
        {
            throw new NotImplementedException("issue 9");
        }

        public void RevertPartialInventoryProcess(int localisationId)
        {
            throw new NotImplementedException("issue 9");
        }
    }
}
