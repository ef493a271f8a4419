/*
 * Reel background component that passes fixed node and state names to its base class. It lets the
 * free-spin background appear only when the IsFreeSpinsStart condition holds; on other calls the
 * background is left as it is.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot276.FreeSpins
{
    internal class Slot276CustomBackgroundComponent : CustomBackgroundComponent
    {
        private readonly ICondition _isFreeSpinsStart;
        
        public Slot276CustomBackgroundComponent(IConditionProvider conditionProvider) 
            : base("reel_bg_0", "default", "fs", "respin")
        {
            _isFreeSpinsStart = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart");
        }

        protected override void ShowFreeSpinBackground()
        {
            if (_isFreeSpinsStart.IsSatisfied())
            {
                base.ShowFreeSpinBackground();
            }
        }
    }
}
