/*
 * Plays the stop-of-spin win animation for a regular spin. It asks the line factory for the
 * all-lines animator action. If the IsAnyWinIcons condition holds, it pairs that action with the
 * win multiplier animation. Otherwise it runs the line action alone. The result is started on the
 * frame pulse with the caller's token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot344.Animation;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot344.Workers
{
    internal class Slot344RegularSpinStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlotStateProvider _stateProvider;
        private readonly ICondition _isAnyWinIcons;
        private readonly WinLineActionFactory _winLineFactory;
        private readonly Slot344WinMultiplierAnimationController _multiplierAnimationController;

        public Slot344RegularSpinStopWorker(IFramePulse framePulse,
                                            IConditionProvider conditionProvider,
                                            Slot344WinMultiplierAnimationController multiplierAnimationController,
                                            WinLineActionFactory winLineFactory,
                                            ISlotStateProvider stateProvider)
        {
            _framePulse = framePulse;
            _multiplierAnimationController = multiplierAnimationController;
            _winLineFactory = winLineFactory;
            _stateProvider = stateProvider;
            // Resolved once by name here but evaluated on every DoWorkAsync call, so each spin
            // gets the condition's current answer.
            _isAnyWinIcons = conditionProvider.GetCondition<ICondition>("IsAnyWinIcons");
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            var allLinesAnimatorAction = _winLineFactory.Create(WinLineActionType.AllLinesAnimatorAction);
            // ParallelInterval runs the line and multiplier animations together. Without winning
            // icons, the multiplier animation is skipped and only the line animation runs.
            return _framePulse.StartActionSafeAsync(_isAnyWinIcons.IsSatisfied()
                                                        ? new ParallelInterval(allLinesAnimatorAction,
                                                                               _multiplierAnimationController
                                                                                   .GetWinMultiplierAction())
                                                        : allLinesAnimatorAction,
                                                    token);
        }
    }
}
