/*
 * Total-win animation that skips the digit count-up when the "IsReSpinsEnd" condition holds.
 * Otherwise it behaves like the base.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Scene.Resources;
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot290.Slot
{
    [UsedImplicitly]
    internal class Slot290TotalWinAnimationComponent : TotalWinAnimationComponent
    {
        private readonly ICondition _endReSpinsCondition;

        public Slot290TotalWinAnimationComponent(IConditionProvider conditionProvider, FooterComponent footerComponent, IFaceliftFeatureChecker faceliftFeatureChecker) : base(footerComponent, faceliftFeatureChecker)
        {
            // The condition is fetched by name once here but checked again on each win animation.
            _endReSpinsCondition = conditionProvider.GetCondition<ICondition>("IsReSpinsEnd");
        }

        protected override void StartDigitAnimation(long winAmount)
        {
            // When the condition is satisfied, returns without calling the base, so no digit
            // animation starts for that win.
            if (_endReSpinsCondition.IsSatisfied())
                return;
                
            base.StartDigitAnimation(winAmount);
        }
    }
}
