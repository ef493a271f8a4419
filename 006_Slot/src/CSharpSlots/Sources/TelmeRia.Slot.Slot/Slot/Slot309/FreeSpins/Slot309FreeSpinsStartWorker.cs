/*
 * Runs the opening sequence of a free-spins round as one worker, awaiting each step in turn. It
 * may first show a progressive-state update, then refreshes spin progress and plays the win-line
 * "Starts" action through the frame pulse. After that it branches on the "IsSuperFreeSpinsStart"
 * condition. In the super branch it shows the start popup, switches the slot to free spins, and
 * loads the jackpot panel from the progressive data provider. Otherwise it plays the scatter game,
 * creates the walking icons and resets the footer total win. Both branches end by putting the
 * free-spins counter into its start state.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot261.ScatterGame;
using TelmeRia.Slot.Slot.Slot261.SpinProgress;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Slot.Slot.Slot309.Progress;
using Monosyne.Ext;
using Monosyne.Actions;
using Slots.Common.Helpers;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot309.FreeSpins
{
    internal class Slot309FreeSpinsStartWorker: IWorker
    {
        private readonly Slot261ScatterGameController _controller;

        private readonly IWalkingIconsController _iconsController;

        private readonly WinLineActionFactory _actionFactory;

        private readonly IFramePulse _framePulse;

        private readonly Slot309ProgressiveDataProvider _progressiveDataProvider;

        private readonly Slot309ProgressiveController _progressiveController;

        private readonly IConditionProvider _conditionProvider;

        private readonly ISlotSwitcherController _switcher;

        private readonly Slot309JackpotPanelController _jackpotPanelController;

        /// <summary>
        /// Same type as _progressiveDataProvider but injected separately; only the super-free-spins
        /// branch reads it, for captured item ids and multiplier texts.
        /// </summary>
        private readonly Slot309ProgressiveDataProvider _dataProvider;

        private readonly IFreeSpinStartPopupController _startPopupFreeSpinsPopupController;

        private readonly Slot286FreeSpinsCounterController _counterController;

        private readonly ISlot261SpinProgressController _spinProgressController;

        private readonly IFooterWithTotalWin _footer;

        /// <summary>
        /// Looks up and evaluates the condition on every read, so each use inside DoWorkAsync sees
        /// the state current at that moment, including after earlier awaits.
        /// </summary>
        private bool IsInSuperFreeSpins => _conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsStart").IsSatisfied();

        public Slot309FreeSpinsStartWorker(
            Slot261ScatterGameController controller,
            IWalkingIconsController iconsController,
            WinLineActionFactory actionFactory,
            IFramePulse framePulse,
            Slot309ProgressiveDataProvider progressiveDataProvider,
            Slot309ProgressiveController progressiveController,
            IConditionProvider conditionProvider,
            ISlotSwitcherController switcher,
            Slot309JackpotPanelController jackpotPanelController,
            Slot309ProgressiveDataProvider dataProvider,
            IFreeSpinStartPopupController startPopupFreeSpinsPopupController,
            Slot286FreeSpinsCounterController counterController,
            ISlot261SpinProgressController spinProgressController,
            IFooterWithTotalWin footer)
        {
            _controller = controller;
            _iconsController = iconsController;
            _actionFactory = actionFactory;
            _framePulse = framePulse;
            _progressiveDataProvider = progressiveDataProvider;
            _progressiveController = progressiveController;
            _conditionProvider = conditionProvider;
            _switcher = switcher;
            _jackpotPanelController = jackpotPanelController;
            _dataProvider = dataProvider;
            _startPopupFreeSpinsPopupController = startPopupFreeSpinsPopupController;
            _counterController = counterController;
            _spinProgressController = spinProgressController;
            _footer = footer;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // The progressive update is shown only when the current step is completed and this is
            // not a super-free-spins start.
            if (_progressiveDataProvider.IsStepCompleted && !IsInSuperFreeSpins)
            {
                await _progressiveController.ShowUpdateProgressiveStateAsync(token);
            }

            // Passes isFS false, so spin progress is refreshed in its non-free-spins state before
            // the round begins.
            await _spinProgressController.UpdateStateAsync(token: token, isFS: false);

            await _framePulse.StartActionSafeAsync(
                _actionFactory.Create(WinLineActionType.Starts), token);

            if (IsInSuperFreeSpins)
            {
                // Awaited before the switch, so the slot changes to free spins only after the
                // popup task completes; cancelling the token ends the wait early.
                await _startPopupFreeSpinsPopupController
                    .ShowPopupAsync(token).WithCancellation(token);

                _switcher.SwitchToFreeSpins();

                // Panel data is read after the switch, then multipliers are applied before
                // captured items.
                var capturedItemIds = _dataProvider.GetCompletedItemIds();
                var multipliers = _dataProvider.GetMultiplierTextList();

                _jackpotPanelController.SetItemsMultiplier(multipliers);
                _jackpotPanelController.SetCapturedItems(capturedItemIds);
                _counterController.SetStartFreeSpins();
            }
            else
            {
                // Scatter game first, then icon creation; each finishes before the counter is
                // touched.
                await _controller.PlayAsync(token);

                await _iconsController.CreateIconsAsync(token);

                _counterController.SetShowState();
                _counterController.SetStartFreeSpins();

                // Writes the literal "0" so the footer starts the round with no accumulated win.
                _footer.TotalWinText.TextRenderer.Text = 0.ToString();
            }
        }
    }
}
