/*
 * Thin wrapper that creates its own ZWRemanent and passes the branch id straight through to fetch
 * that branch's unclosed partial inventory documents.
 */
using System.Collections.Generic;
using SelroTro.Ogolne.Models.Inventory;
using SelroTro.Zwrotnica;

namespace SelroTro.RemanentRynek.Services
{
    internal class InventoryDocumentService
    {
        private readonly ZWRemanent _service;

        public InventoryDocumentService()
        {
            _service = new ZWRemanent();
        }

        internal List<UnclosedPartialInventoryDocuments> GetUnclosedDocuments(int branchId)
        {
            return _service.GetUnclosedDocuments(branchId);
        }
    }
}
