/*
 * Supplies an action that starts the footer's total-win digit animation during regular free spins.
 */
namespace TelmeRia.Slot.Slot.Slot270
{
    using TelmeRia.Core;
    using TelmeRia.Shared.Slot.Footer;
    using TelmeRia.Slot.Footer;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Slots.Common.Scene.Resources;
    using Slots.Common.StagesBase;

    using TelmeRia.Slot.SlotCommon;

    internal class Slot270TotalWinAnimationComponent : TotalWinAnimationComponentNew
    {
        private readonly IStageHolder _stageHolder;

        public Slot270TotalWinAnimationComponent(
            IFooterWithTotalWin footer,
            IFooterFreeSpinsTotalWinController totalWinController,
            IStageHolder stageHolder,
            IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(footer, totalWinController, faceliftFeatureChecker)
        {
            _stageHolder = stageHolder;
        }

        public override void Run(Awaiter<bool> awaiter)
        {
        }

        public AbstractIntervalAction GetUpdateTotalWinAction()
        {
            // Outside regular free spins a zero-length action is returned, so callers can still
            // place the result in a sequence.
            if (!this._slotState.IsRegularFreespins)
            {
                return new EmptyIntervalAction(0);
            }

            // The response is captured when the action is built, so the check below uses that
            // spin's amounts even if LastResponse changes before the action runs.
            var resp = LastResponse;
            return new FuncIntervalAction(() =>
            {
                if (this._stageHolder.CurrentStage.StageCancellationToken.IsCancellationRequested)
                {
                    return;
                }

                // The digit animation starts only if the spin won or a free-spins minimal win is
                // positive; when both are zero, the counter is left untouched.
                if (resp.WinAmount > 0L ||
                    resp.FreeSpinsMinimalWin > 0L)
                {
                    this._totalWinController.StartDigitAnimation(this.FreeSpinsAmount);
                }
            });
        }
    }
}
