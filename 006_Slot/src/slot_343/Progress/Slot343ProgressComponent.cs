/*
 * Drives the slot's progress feature on the main screen. On game init and after each spin response
 * it reads the progress entry for the current bet, decides whether a progress run is active, and
 * then either locks the bar selection button or offers the hive selection popup. The chosen bar
 * size is kept in _progressBarSize and broadcast as a Slot343ModeIdEvent, which the spin requestor
 * stores for the next spin. Bet changes recompute the same state and resize the bar. The counter
 * button opens the prize progress popup, and Run lets the game runner wait for a progress update.
 */
namespace TelmeRia.Slot.Slot.Slot343.Progress
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TelmeRia.Core;
    using TelmeRia.Core.BaseGame;
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Core.Conditions;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.Progress;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
    using TelmeRia.Slot.Actions.Sounds;
    using TelmeRia.Slot.Components;
    using TelmeRia.Slot.Events.BetEvents;
    using TelmeRia.Slot.Scene;
    using TelmeRia.Slot.Slot.Slot343.Events;
    using TelmeRia.Slot.Slot.Slot261.SpinProgress;
    using Monosyne;
    using Monosyne.Actions;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using XLog;
    using Slots.Common;
    using Slots.Common.API.Model.Machine.Features;
    using Slots.Common.StagesBase;
    using Slots.Common.Utils.Machines;
    using global::Core.Utils;
    using static TelmeRia.Shared.Slot.Events.SlotEvents;

    public class Slot343ProgressComponent : SlotComponent, IListener<BetChanged>, IRunnerComponent
    {
        private const string CounterId = "counter_button";
        private const string CounterTxtId = "progressive_counter_txt";
        private const string SpinPanelId = "spin_progress";
        private readonly IEventAggregator _eventAggregator;
        private readonly IFramePulse _framePulse;
        private readonly IProgressBarSizeCalculator _progressBarSizeCalculator;
        private readonly Slot343ProgressController _progressController;
        private readonly Slot343ProgressPopupController _progressPopupController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot261SpinProgressController _spinProgressController;
        private readonly IStageHolder _stageHolder;
        private readonly IGameStateMachine<SpinResponse> _stm;
        /// <summary>
        /// Scene nodes are looked up lazily, on first use, which is in Subscribe, so the scene must
        /// be loaded by then.
        /// </summary>
        private readonly Lazy<SoundPlayerNode> _welcomeMusic;
        /// <summary>
        /// True when the current bet has a progress entry whose Value differs from its Size. While
        /// true, the selection button stays disabled and the selection popup is not offered.
        /// </summary>
        private bool _activeProgress;
        private readonly Lazy<ButtonNode> _counter;
        private readonly Lazy<AbstractTextRendererNode> _counterTxt;
        private readonly ICondition _isBaseGame;
        private readonly Slot343HivePopupController _popupController;
        private readonly Slot343ProgressPopupController _popupProgressController;
        private readonly Lazy<ButtonNode> _spinsButton;
        private readonly ICondition _inFreeSpins;

        /// <summary>
        /// Reverse of the popup's map, from bar size to index, e.g. 10 gives 1. A size not listed
        /// here, such as the 0 that GetSize returns for unsupported sizes, makes the indexer in
        /// RunFlow throw (caught and logged), while Handle skips the resize.
        /// </summary>
        private readonly Dictionary<int, int> _size = new()
        {
            { 7, 0 },
            { 10, 1 },
            { 15, 2 }
        };

        /// <summary>
        /// The welcome sound plays only while this is true; it is cleared at the end of the first
        /// RunFlow or just before the first popup.
        /// </summary>
        private bool _firstTime = true;
        /// <summary>
        /// Stays 7 until a bet entry or a popup choice replaces it.
        /// </summary>
        private int _progressBarSize = 7;

        public Slot343ProgressComponent(
            Slot343ProgressController progressController,
            ISlotSceneProvider slotSceneProvider,
            Slot343HivePopupController popupController,
            IStageHolder stageHolder,
            IGameStateMachine<SpinResponse> stm,
            ISlot261SpinProgressController spinProgressController,
            IProgressBarSizeCalculator progressBarSizeCalculator,
            IEventAggregator eventAggregator,
            IConditionProvider conditionProvider,
            IFramePulse framePulse,
            Slot343ProgressPopupController popupProgressController,
            Slot343ProgressPopupController progressPopupController,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _progressController = progressController;
            _popupController = popupController;
            _stageHolder = stageHolder;
            _stm = stm;
            _spinProgressController = spinProgressController;
            _progressBarSizeCalculator = progressBarSizeCalculator;
            _eventAggregator = eventAggregator;
            _framePulse = framePulse;
            _popupProgressController = popupProgressController;
            _progressPopupController = progressPopupController;
            _responseProvider = responseProvider;
            _inFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
            _counter = new Lazy<ButtonNode>(() => slotSceneProvider.SlotScene.FindById<ButtonNode>(CounterId));
            // Takes the first ButtonNode inside the spin progress panel; Subscribe uses it
            // directly, so the panel must contain a button.
            _spinsButton = new Lazy<ButtonNode>(() =>
                slotSceneProvider.SlotScene.FindById<ControlNode>(SpinPanelId).FindByType<ButtonNode>().ToList().FirstOrDefault());
            _isBaseGame = conditionProvider.GetCondition<ICondition>(nameof(SlotInBaseGame));
            _welcomeMusic = new Lazy<SoundPlayerNode>(() => slotSceneProvider.SoundScene.FindById<AbstractNode>("welcome_sound").GetSound());
            _counterTxt = new Lazy<AbstractTextRendererNode>(() => slotSceneProvider.SlotScene.FindById<AbstractTextRendererNode>(CounterTxtId));
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot343ProgressComponent));

        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
            // The button is disabled when a spin request starts. RunFlow(false) runs when the
            // request state exits, and RunFlow(true) runs when game init exits.
            _stm.GetMakeRequest<SpinResponse>().Entering += OnEntering;
            _stm.GetMakeRequest<SpinResponse>().Exited += OnSpinResponse;
            _stm.GetInitGame<SpinResponse>().Exited += OnSlotInit;
            // When the reels stop, the button is re-enabled only if no progress run is active.
            MachineEnvironment.ReelEngine.SlotsStoped += ReelEngineOnSlotsStoped;
            _spinsButton.Value.Clicked += OnPopupSelectionButtonClicked;
            _counter.Value.Clicked += OnProgressPopupButtonClicked;
        }

        public override void Unsubscribe()
        {
            // Removes the same handlers that Subscribe added, and calls the base method last, in
            // reverse of Subscribe.
            _eventAggregator.RemoveListener(this);
            _stm.GetMakeRequest<SpinResponse>().Entering -= OnEntering;
            _stm.GetMakeRequest<SpinResponse>().Exited -= OnSpinResponse;
            _stm.GetInitGame<SpinResponse>().Exited -= OnSlotInit;
            MachineEnvironment.ReelEngine.SlotsStoped -= ReelEngineOnSlotsStoped;
            _spinsButton.Value.Clicked -= OnPopupSelectionButtonClicked;
            _counter.Value.Clicked -= OnProgressPopupButtonClicked;
            base.Unsubscribe();
        }

        private void ReelEngineOnSlotsStoped()
        {
            if (!_activeProgress)
            {
                EnableButton();
            }
        }

        private void OnEntering()
        {
            DisableButton();
        }

        private void OnSlotInit()
        {
            // RunFlow is async void, so the counter text is set right away without waiting for any
            // popup.
            RunFlow(true);
            // show progress counter text
            SetProgressiveCounterText();
        }

        private void EnableButton()
        {
            _spinsButton.Value.Disabled = false;
            // Posts "enable" and then "up" so the button returns to its normal idle look.
            _spinsButton.Value.PostStateMachineEvent("enable");
            _spinsButton.Value.PostStateMachineEvent("up");
        }

        private void DisableButton()
        {
            _spinsButton.Value.Disabled = true;
            _spinsButton.Value.PostStateMachineEvent("disable");
        }

        private void OnSpinResponse()
        {
            RunFlow(false);
        }

        /// <summary>
        /// async void handler: cancellation is swallowed and any other exception is logged, so
        /// nothing escapes to the caller.
        /// </summary>
        private async void RunFlow(bool start)
        {
            try
            {
                // Refreshes _activeProgress and _progressBarSize from the current bet before any
                // decision below uses them.
                CalculateActiveProgressOnBet();

                // Only at init in the base game is the bar resized to the stored size, e.g. size
                // 10 gives index 1.
                if(start && SlotInBaseGame())
                {
                    await _spinProgressController.ChangeProgressBarSizeAsync(_size[_progressBarSize], _stageHolder.CurrentStage.StageCancellationToken);
                }

                if (_activeProgress)
                {
                    // The welcome sound is played and awaited only on the first flow that finds an
                    // active progress run.
                    if (_firstTime)
                    {
                        var playSoundAction = new PlaySoundAction(_welcomeMusic.Value);
                        await _framePulse.StartActionSafeAsync(playSoundAction, _stageHolder.CurrentStage.StageCancellationToken);
                    }

                    DisableButton();
                }
                else
                {
                    // The selection popup is offered only at init, in the base game, with no free
                    // spins in the response. After a normal spin response with no active run,
                    // nothing else happens.
                    if (!start || !SlotInBaseGame() || _responseProvider.Current.FreeSpins.Count > 0)
                    {
                        return;
                    }

                    // Cleared before awaiting the popup, so it stays false even if the popup is
                    // cancelled.
                    _firstTime = false;
                    var size = await _popupController.ShowPopup(_stageHolder.CurrentStage.StageCancellationToken);
                    // Sends ProgressBarSelectionPopupClosed before storing the new size and
                    // broadcasting it as the mode id.
                    ResetProgressBar();
                    UpdateProgressBarSize(size);
                    UpdateSlotModeId();
                }

                _firstTime = false;
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
            }
        }

        private bool SlotInBaseGame()
        {
            return _isBaseGame.IsSatisfied();
        }

        private void CalculateActiveProgressOnBet()
        {
            var value = _progressBarSizeCalculator.ProgressByBetItemModel();
            if (value != null)
            {
                // Example: Value 3 with Size 10 makes progress active; Value 10 with Size 10 makes
                // it inactive.
                _activeProgress = !(value.Value == value.Size);
                // Runs the entry's size through GetSize, so an unsupported size is stored as 0.
                UpdateProgressBarSize(InitBarSize(value.Size));
            }
            else
            {
                // With no entry for the current bet, progress is inactive and the previous bar
                // size is kept.
                _activeProgress = false;
            }

            // The mode id is broadcast on every call, even when the size has not changed.
            UpdateSlotModeId();
        }

        private void UpdateSlotModeId()
        {
            // Sends the bar size itself (7, 10 or 15), not its index; Slot343SpinRequestor stores
            // it as the slot mode id.
            _eventAggregator.SendMessage(new Slot343ModeIdEvent{SlotModeId = _progressBarSize});
        }

        private void ResetProgressBar()
        {
            _eventAggregator.SendMessage(new ProgressBarSelectionPopupClosed());
        }

        private int InitBarSize(int size)
        {
            return _progressBarSizeCalculator.GetSize(size);
        }

        private async void OnProgressPopupButtonClicked()
        {
            try
            {
                // The prize progress popup is ignored during free spins.
                if (_inFreeSpins.IsSatisfied())
                {
                    return;
                }

                await _popupProgressController.ShowPopupAsync(_stageHolder.CurrentStage.StageCancellationToken, false);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
            }
        }

        private async void OnPopupSelectionButtonClicked()
        {
            try
            {
                // While a progress run is active, clicks do not open the selection popup.
                if (_activeProgress)
                {
                    return;
                }

                var size = await _popupController.ShowPopup(_stageHolder.CurrentStage.StageCancellationToken);
                ResetProgressBar();
                UpdateProgressBarSize(size);
                UpdateSlotModeId();
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
            }
        }

        private void UpdateProgressBarSize(int size)
        {
            _progressBarSize = size;
        }

        private void SetProgressiveCounterText()
        {

            var progressivePrizes = _progressPopupController.GetItems();

            // Outside a bonus, a full count of 10 is shown as "0/10"; otherwise the count is shown
            // as it is, e.g. 4 items shows "4/10".
            if (!_responseProvider.Current.IsBonus && progressivePrizes.Count == 10)
            {
                _counterTxt.Value.TextRenderer.Text = "0/10";
                return;
            }

            _counterTxt.Value.TextRenderer.Text =  $"{progressivePrizes.Count}/10";
        }

        public void Handle(BetChanged message)
        {
            // Bet changes are ignored while free spins are pending or a bonus is running.
            if (_responseProvider.Current.FreeSpins.Count > 0 || 
                _responseProvider.Current.IsBonus)
            {
                return;
            }

            CalculateActiveProgressOnBet();
            // Resizes only for a known size, and does so without waiting, through the async void
            // wrapper below.
            if (_size.TryGetValue(_progressBarSize, out var barIndex))
            {
                ChangeProgressBarSizeSafe(barIndex);
            }

            // The button state follows _activeProgress: disabled while a run is active, enabled
            // otherwise.
            if (_activeProgress)
            {
                DisableButton();
                return;
            }

            EnableButton();
        }

        /// <summary>
        /// Fire-and-forget wrapper so Handle can stay synchronous; cancellation is swallowed and
        /// other errors are logged.
        /// </summary>
        private async void ChangeProgressBarSizeSafe(int index)
        {
            try
            {
                await _spinProgressController.ChangeProgressBarSizeAsync(index, _stageHolder.CurrentStage.StageCancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
            }
        }

        public async void Run(Awaiter<bool> awaiter)
        {
            try
            {
                // AddRef before the await and Release in finally keep the awaiter's count
                // balanced. Exceptions other than cancellation are not caught here, but the
                // finally block still releases.
                awaiter.AddRef();
                await _progressController.UpdateProgressAsync(_stageHolder.CurrentStage.StageCancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                awaiter.Release();
            }
        }
    }
}
