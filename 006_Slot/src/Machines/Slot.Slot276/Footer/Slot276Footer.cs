/*
 * Footer that keeps the shown win during free spins. SetFreeSpinMode sets the inherited
 * _isInFreeSpin flag from a condition, and ResetWin calls the base reset only while that flag is
 * clear.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot276.Footer
{
    internal class Slot276Footer : SpinStopFooter
    {
        private readonly ICondition _isInFreeSpinsStartOrFreeSpins;

        public Slot276Footer(bool autoSpinEnabled, Slots.Common.IEventAggregator eventAggregator,
            IConditionProvider conditionProvider, IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
            _isInFreeSpinsStartOrFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStartOrFreeSpins");;
        }
        
        public override void ResetWin()
        {
            if (!_isInFreeSpin)
            {
                base.ResetWin();
            }
        }

        public override void SetFreeSpinMode(bool enable)
        {
            // The enable argument plays no part here. The flag follows IsFreeSpinsStartOrFreeSpins
            // at call time, so it is also true on the round where free spins start.
            _isInFreeSpin = _isInFreeSpinsStartOrFreeSpins.IsSatisfied();
        }
    }
}
