/*
 * Matches plain spins: the response must have no respins left and an empty free spin list, so any
 * pending respin or free spin makes it false.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot252.ResponseProvider.InitialReelsModifiers.Conditions
{
    public class Slot252RegularSpinsCondition : ICondition<SpinResponse>
    {
        public bool IsSatisfied(SpinResponse response)
        {
            return response.ReSpinCount == 0 &&
                   response.FreeSpins.Count == 0;
        }
    }
}
