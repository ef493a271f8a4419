/*
 * Runs the footer total-win digit animation for slot 280. Through ISlot280TotalWinAnimator,
 * callers can animate any win value. When the footer runs it, though, the component shows the
 * current response's free-spins amount, and only during free spins.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot280.Footer
{
    internal class Slot280TotalWinAnimationComponent : TotalWinAnimationComponent, ISlot280TotalWinAnimator
    {
        private readonly ICondition _fsCondition;

        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot280TotalWinAnimationComponent(
            FooterComponent footerComponent,
            IConditionProvider conditionProvider,
            IResponseProvider<SpinResponse> responseProvider,
            IFaceliftFeatureChecker faceliftFeatureChecker) : base(footerComponent, faceliftFeatureChecker)
        {
            _responseProvider = responseProvider;
            _fsCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
        }

        public void UpdateTotalWin(double win)
        {
            // The cast to long drops any fraction, so a win of 12.7 animates to 12.
            StartDigitAnimation((long)win);
        }

        public override void Run(Awaiter<bool> awaiter)
        {
            // Run does nothing outside free spins, as judged by the "IsFreeSpins" condition.
            if (!_fsCondition.IsSatisfied())
            {
                return;
            }

            var response = _responseProvider.Current;
            // A free-spins amount of zero or less starts no animation.
            if (response.FreeSpinsAmount > 0)
            {
                StartDigitAnimation((long)response.FreeSpinsAmount);
            }
        }
    }
}
