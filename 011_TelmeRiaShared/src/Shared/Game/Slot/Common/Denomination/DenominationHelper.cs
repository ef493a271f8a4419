/*
 * Reads denomination paytables from a spin response and regroups them by icon id, keeping the last
 * _iconPricesCount prizes from each paytable. It reports the last denomination only when free
 * spins are present; otherwise it returns -1.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Common.Denomination
{
    internal class DenominationHelper : IDenominationHelper
    {
        private readonly int _iconPricesCount;

        public DenominationHelper(int iconPricesCount = 3)
        {
            _iconPricesCount = iconPricesCount;
        }
        
        public int UndefinedDenomination => -1;

        public Dictionary<int, List<List<int>>> GetDenominationPaytables(SpinResponse response)
        {
            var denominationPaytables = response.GetDenominationPaytableFeature();

            // No paytables yields null, unlike the empty dictionary returned by
            // NullDenominationHelper.
            if (denominationPaytables.Count == 0)
            {
                return null;
            }

            var result = new Dictionary<int, List<List<int>>>();

            // Icon ids come from the first paytable only. An icon that is absent from a later
            // paytable, or has too few prizes there, is skipped for that paytable, so its list can
            // be shorter than the paytable count.
            for (int i = 0; i < denominationPaytables[0].Count; i++)
            {
                var iconId = denominationPaytables[0][i].id;
                var iconPrices = new List<List<int>>();
                
                for (int e = 0; e < denominationPaytables.Count; e++)
                {
                    var paytableItem = denominationPaytables[e].FirstOrDefault(x => x.id == iconId);
                    if (paytableItem != null && paytableItem.prizes.Count >= _iconPricesCount)
                    {
                        // Example: prizes [0,0,5,10,20] with a count of 3 give [5,10,20].
                        iconPrices.Add(paytableItem.prizes.GetRange(paytableItem.prizes.Count -  _iconPricesCount,  _iconPricesCount));
                    }
                }

                // If the first paytable has duplicate ids, the first entry is kept.
                if (!result.ContainsKey(iconId))
                {
                    result.Add(iconId, iconPrices);
                }
            }
            
            return result;
        }

        protected virtual bool IsDenominationFeatureActive(SpinResponse result)
        {
            return result.FreeSpins.Count > 0;
        }
        
        public int GetLastDenomination(SpinResponse result)
        {
            return IsDenominationFeatureActive(result) ? result.GetLastDenominationFeature(UndefinedDenomination) : UndefinedDenomination;
        }

        public static int GetIconPrice(List<PaytableItem> payTable, int iconId)
        {
            var paytableItem = payTable.FirstOrDefault(x => x.id == iconId);

            // An unknown icon, or an icon with no prizes, gives 0.
            return paytableItem?.prizes.FirstOrDefault() ?? 0;
        }
    }
}
