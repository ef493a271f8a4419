/*
 * Holds for a non-null response in which FindIcons for ids 14 and 18 finds at least one position;
 * a null response never qualifies.
 */
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot214.Features
{
    public class Slot214RandomWildCondition : ICondition<SpinResponse>
    {
        public bool IsSatisfied(SpinResponse response)
        {
            return response != null && response.FindIcons(14, 18).Any();
        }
    }
}
