/*
 * Footer total-win animation that does nothing on Run during free spins; in that mode the
 * free-spins calculator sets the totals through UpdateTotalWin.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot286.Footer
{
    internal class Slot286TotalWinAnimationComponent : TotalWinAnimationComponent, ISlot280TotalWinAnimator
    {
        private readonly ICondition _freeSpinsCondition;

        public Slot286TotalWinAnimationComponent(
            FooterComponent footerComponent,
            IConditionProvider conditionProvider,
            IFaceliftFeatureChecker faceliftFeatureChecker
        ) : base(footerComponent, faceliftFeatureChecker)
        {
            _freeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
        }

        /// <summary>
        /// The cast drops any fraction, so 650.9 starts a digit animation to 650.
        /// </summary>
        public void UpdateTotalWin(double win)
        {
            StartDigitAnimation((long)win);
        }

        /// <summary>
        /// The base run happens only when the "IsFreeSpins" condition is not satisfied; otherwise
        /// the awaiter is not touched.
        /// </summary>
        public override void Run(Awaiter<bool> awaiter)
        {
            if (!_freeSpinsCondition.IsSatisfied())
            {
                base.Run(awaiter);
            }
        }
    }
}
