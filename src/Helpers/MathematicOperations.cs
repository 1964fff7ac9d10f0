/*
 * Compares two article-to-quantity maps and returns only the articles whose quantities disagree.
 */
using SelroTro.Komponenty.TreeList;
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.RemanentRynek.Helpers
{
    public static class MathematicOperations
    {
        public static Dictionary<int, double> ReturnInvalidArticlesCount(Dictionary<int, double> snapshot, Dictionary<int, double> scanned)
        {
            Dictionary<int, double> result = new Dictionary<int, double>();

            // If either side is null, nothing is compared and an empty result comes back.
            if (snapshot == null || scanned == null)
            {
                return result;
            }

            // Snapshot {1:5, 2:3, 3:0} against scanned {1:5, 2:1, 4:2} gives {2:2, 4:2}. Key 1
            // matches, and key 3 is missing from scanned but is zero, so both are skipped.
            foreach (var snap in snapshot)
            {
                if (scanned.TryGetValue(snap.Key, out var value))
                {
                    // Difference is snapshot minus scanned, so a shortfall in scanning is
                    // positive.
                    double difference = snap.Value - value;

                    if (difference != 0)
                    {
                        result.Add(snap.Key, difference);
                    }
                }
                else if (snap.Value != 0)
                {
                    result.Add(snap.Key, snap.Value);
                }
            }

            // Keys found only in scanned are added with their scanned value, even when that value
            // is zero.
            var scannedOnly = scanned.Where(w => !snapshot.Any(a => a.Key == w.Key));

            if (scannedOnly != null && scannedOnly.Any())
            {
                scannedOnly.ToList().ForEach(f =>
                {
                    result.Add(f.Key, f.Value);
                });
            }

            return result;
        }
    }
}
