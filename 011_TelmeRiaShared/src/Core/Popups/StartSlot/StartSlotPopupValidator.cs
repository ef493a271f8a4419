/*
 * Allows the start-slot popup only when the current spin response is neither a bonus nor a
 * scatter.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Popups.StartSlot
{
    public class StartSlotPopupValidator : IStartSlotPopupValidator
    {
        public bool IsEnable(SpinResponse current)
        {
            return !current.IsBonus && !current.IsScatter;
        }
    }
}
