/*
 * Keeps a per-warehouse cache of localisation ids from ZWMagazyn. A warehouse's ids are loaded on
 * its first request, and later calls return the same stored list.
 */
using SelroTro.Ogolne.Models;
using SelroTro.Zwrotnica;
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.RemanentRynek.PartialInventory
{
    static class PartialLocalisationHelpers
    {
        /// <summary>
        /// Static and private, so one cache serves all callers for the life of the process. Nothing
        /// here removes or reloads an entry.
        /// </summary>
        static IDictionary<int, IList<int>> Localisations;

        public static IList<int> GetSelectedWarehouseLocalisations(int warehouse) 
        {
            if (Localisations == null)
            {
                Localisations = new Dictionary<int, IList<int>>();
            }
            if (!Localisations.ContainsKey(warehouse))
            {
                Localisations.Add(warehouse, new ZWMagazyn().GetAllLocalisationsBasedOnWarehouse(warehouse).Select(s => s.LocalisationId).ToList());
            }
            return Localisations[warehouse];
        }
    }
}
