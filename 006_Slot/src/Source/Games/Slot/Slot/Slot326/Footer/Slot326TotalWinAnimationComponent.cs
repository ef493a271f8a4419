/*
 * Restricts when the total-win digit animation runs during free spins. It runs only in regular
 * free spins, only when IsFreeSpinsWithWin holds, and only while re-spins are off. It then
 * animates to FreeSpinsAmount from the base component.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot326.Conditions;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot326.Footer
{
    internal class Slot326TotalWinAnimationComponent : TotalWinAnimationComponent
    {
        private readonly ICondition _isFreeSpinsWithWin;
        private readonly ICondition _isOnReSpins;

        public Slot326TotalWinAnimationComponent(FooterComponent footerComponent, 
                                                 IFaceliftFeatureChecker faceliftFeatureChecker, 
                                                 IConditionProvider conditionProvider) : base(footerComponent, faceliftFeatureChecker)
        {
            _isFreeSpinsWithWin = conditionProvider.GetCondition<ICondition>(Slot326ConditionConstants.IsFreeSpinsWithWin);
            _isOnReSpins = conditionProvider.GetCondition<ICondition>(Slot326ConditionConstants.IsOnReSpins);
        }

        protected override void StartDigitAnimationOnFreeSpins()
        {
            // _slotState comes from the base class; anything other than regular free spins skips
            // the animation.
            if (!_slotState.IsRegularFreespins)
            {
                return;
            }

            // If either condition fails, nothing is animated and the base implementation is not
            // called.
            if (_isFreeSpinsWithWin.IsSatisfied() && !_isOnReSpins.IsSatisfied())
            {
                StartDigitAnimation(FreeSpinsAmount);
            }
        }
    }
}
