/*
 * Total win animation component that adds one step after the base run.
 */
using TelmeRia.Slot.Footer;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Core;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot307.FreeSpins
{
    internal class Slot307TotalWinAnimationComponent : TotalWinAnimationComponentNew
    {
        public Slot307TotalWinAnimationComponent(
            IFooterWithTotalWin footer,
            IFooterFreeSpinsTotalWinController totalWinController,
            IFaceliftFeatureChecker faceliftFeatureChecker
        ) : base(footer, totalWinController, faceliftFeatureChecker)
        {
        }

        public override void Run(Awaiter<bool> awaiter)
        {
            base.Run(awaiter);
            // In regular free spins, when the last response's FreeSpins collection is empty, the
            // total win controller's animation is ended right after the base run. In every other
            // case the base behavior is unchanged.
            if (_slotState.IsRegularFreespins && LastResponse.FreeSpins.Count < 1)
            {
                _totalWinController.EndAnimation();
            }
        }
    }
}
