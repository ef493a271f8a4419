using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot252.ResponseProvider.InitialReelsModifiers.Conditions
{
    /// <summary>Slot 252 is in its free spins (and not in respins).</summary>
    public class Slot252FreeSpinsCondition : ICondition<SpinResponse>
    {
        public bool IsSatisfied(SpinResponse response)
        {
            return response.ReSpinCount == 0 &&
                   response.FreeSpins.Count > 0;
        }
    }
}
