/*
 * Skips the welcome sound when the last spin result reported a scatter; otherwise plays it as the
 * base component does.
 */
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot180
{
    internal class Slot180WelcomeSoundComponent : WelcomeSoundComponent
    {
        protected override void SlotStarted()
        {
            if (_responseWrapper.GameResponse.lastSpinResult.scatter)
            {
                return;
            }
            
            base.SlotStarted();
        }
    }
}
