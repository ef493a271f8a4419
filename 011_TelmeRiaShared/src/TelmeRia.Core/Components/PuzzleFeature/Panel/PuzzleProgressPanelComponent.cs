/*
 * Drives a puzzle-style progress panel on a slot machine. Initialize builds an activation manager
 * from the bet manager and the start-game spin response. It then finds the "RANDOM_COLLECTIBLE"
 * progressive in the last spin result, copies the component's progress into it and, when the
 * progressive is active, sets up the panel, bonus and tooltip. After Subscribe, the event
 * aggregator delivers bet, puzzle-activation and timer messages, and footer and free-spin events
 * enable, lock or unlock the panel. Each spin's Run skips, re-initializes, defers to the base run
 * or tears the panel down, and bonus prizes are added to the current response's win amount.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Slot.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using System.Linq;
using System.Threading.Tasks;
using Event = Monosyne.Events.Event;
using SpinResponse = TelmeRia.Core.ReelNetAPI.SpinResponse;
using BetEvents = TelmeRia.Slot.Events.BetEvents;

namespace TelmeRia.Shared.Slot.Components.PuzzleFeature.Panel
{
    /// <summary>
    /// Puzzle progress panel component.
    /// </summary>
    internal class PuzzleProgressPanelComponent : ProgressPanelComponent<PuzzleProgressPanel>,
        IListener<BetEvents.BetChanged>,
        IListener<PuzzleProgressFeatureEvents.Activated>,
        IListener<PuzzleProgressFeatureEvents.TimerFinished>
    {
        /// <summary>
        /// Feature activation factory.
        /// Gets activation valued and his count to activate.
        /// </summary>
        private readonly IPuzzleFeatureActivationFactory _featureActivationFactory;

        /// <summary>
        /// Feature activation manager.
        /// Provide methods to handle feature activation state.
        /// </summary>
        private PuzzleFeatureActivationManager _featureActivationManager;

        /// <summary>
        /// Start button from progress panel tooltip.
        /// </summary>
        private ButtonNode _tooltipStartButton;

        /// <summary>
        /// Condition if bonus panel is active.
        /// </summary>
        private TelmeRia.Core.Conditions.ICondition _isPanelActive;

        /// <summary>
        /// Initialize new instance of the <see cref="PuzzleProgressPanelComponent"/>.
        /// </summary>
        /// <param name="progressPanel">Progress panel.</param>
        /// <param name="progressBonus">Progress panel bonus.</param>
        /// <param name="featureActivationFactory">Feature activation factory.</param>
        /// <param name="conditionProvider">Condition provider.</param>
        public PuzzleProgressPanelComponent(
            PuzzleProgressPanel progressPanel,
            ISlotBonus progressBonus,
            IPuzzleFeatureActivationFactory featureActivationFactory,
            TelmeRia.Core.Conditions.IConditionProvider conditionProvider)
            : base(progressPanel, progressBonus)
        {
            _featureActivationFactory = featureActivationFactory;
            // The condition is looked up once by the name "IsPuzzlePanelActive" and later gates
            // whether bet changes refresh the feature state.
            _isPanelActive = conditionProvider
                .GetCondition<TelmeRia.Core.Conditions.ICondition>("IsPuzzlePanelActive");
        }

        /// <summary>
        /// Initialize puzzle progress features.
        /// </summary>
        public override void Initialize()
        {
            // The manager is recreated on every call, including the re-initializations triggered
            // from Run and SlotStarted.
            _featureActivationManager = _featureActivationFactory.Create(
                MachineEnvironment.BetManager,
                MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse);

            // First throws if the last spin result holds no progressive of type
            // "RANDOM_COLLECTIBLE", so Initialize cannot proceed without one.
            var progressiveDto = MachineEnvironment.ResponseWrapper
                .GameResponse
                .lastSpinResult
                .progressiveStates
                .First(x => x.progressiveType == "RANDOM_COLLECTIBLE");

            WithId(progressiveDto.id);

            // The component's own progress wins over the spin result: with 3 in the entry and 5 in
            // ProgressiveState, the entry is set to 5 before the panel reads it.
            if (progressiveDto.currentProgress != ProgressiveState.currentProgress)
            {
                progressiveDto.currentProgress = ProgressiveState.currentProgress;
            }

            // While the progressive is inactive, nothing is set up here; Run later deinitializes
            // any panel whose status is not NotAllowed.
            if (ProgressiveState.isActive)
            {
                _progressPanel.Initialize(progressiveDto, MachineEnvironment);
                _progressBonus.InitializeData(MachineEnvironment);
                // A delegate is passed, so the panel asks the manager for the minimum value each
                // time it needs it rather than keeping one fixed number.
                _progressPanel.SetMinFeatureValue(() => { return _featureActivationManager.GetMinActivationFeatureValue(); });
                ActivateFeatureByBet();

                InitializeTooltip();
            }
        }

        /// <summary>
        /// Initialize tooltip.
        /// </summary>
        protected void InitializeTooltip()
        {
            // GetTooltip is virtual, so a derived class may return another node; a null result
            // leaves the start button unset.
            _tooltip = GetTooltip();

            if (_tooltip != null)
            {
                // The click handler attached here is detached again by both Unsubscribe and
                // Deinitialize.
                _tooltipStartButton = _tooltip.FindById<ButtonNode>("btn_play");
                _tooltipStartButton.Clicked += TooltipStartButtonOnClicked;
                _tooltipStartButton.Disabled = false;
            }
        }

        /// <summary>
        /// Gets tooltip node from game scene.
        /// </summary>
        /// <returns>Tooltip node.</returns>
        protected virtual ControlNode GetTooltip()
        {
            return MachineEnvironment.GameScene.FindById<ControlNode>("puzzle_tooltip");
        }

        /// <summary>
        /// Handle bet change.
        /// </summary>
        /// <param name="message">Message.</param>
        public void Handle(BetEvents.BetChanged message)
        {
            // Bet changes refresh the feature state only while the panel-active condition holds.
            if (_isPanelActive.IsSatisfied())
            {
                ActivateFeatureByBet();
            }
        }

        /// <summary>
        /// Activate feature by bet.
        /// </summary>
        private void ActivateFeatureByBet()
        {
            // ActivateFeatureByBet is shared by Initialize, bet changes, the Activated handler and
            // free-spin stop, and does nothing while the progressive is inactive.
            if (ProgressiveState.isActive)
            {
                _progressPanel.ActivateFeature(_featureActivationManager.GetFeatureState());
            }
        }

        /// <summary>
        /// Make subscribe.
        /// </summary>
        public override void Subscribe()
        {
            base.Subscribe();
            // Registering here is what delivers the three IListener messages handled below.
            MachineEnvironment.EventAggregator.AddListener(this);
            MachineEnvironment.Footer.OnBigButtonsEnableChanged += OnButtonsEnableChanged;
            // Starting free spins locks the panel; stopping them re-derives the state from the
            // bet, replacing the locked status.
            MachineEnvironment.SlotState.StartFreeSpins += PanelLock;
            MachineEnvironment.SlotState.StopFreeSpins += UnlockPanel;
        }

        /// <summary>
        /// Handle change of big buttons enable state.
        /// </summary>
        /// <param name="isEnable">Is enable button.</param>
        private void OnButtonsEnableChanged(bool isEnable)
        {
            _progressPanel.EnableFeatureActivation(isEnable);
        }

        /// <summary>
        /// Make unsubscribe.
        /// </summary>
        public override void Unsubscribe()
        {
            // Handlers are removed before base.Unsubscribe, the reverse of Subscribe, where the
            // base call comes first.
            MachineEnvironment.EventAggregator.RemoveListener(this);
            MachineEnvironment.Footer.OnBigButtonsEnableChanged -= OnButtonsEnableChanged;
            MachineEnvironment.SlotState.StartFreeSpins -= PanelLock;
            MachineEnvironment.SlotState.StopFreeSpins -= UnlockPanel;

            if (_tooltipStartButton != null)
            {
                _tooltipStartButton.Clicked -= TooltipStartButtonOnClicked;
            }

            base.Unsubscribe();
        }

        /// <summary>
        /// Run spin logic.
        /// </summary>
        /// <param name="awaiter">Awaiter.</param>
        public override void Run(Awaiter<bool> awaiter)
        {
            // Skips only in the middle of a free-spin run: a spin awarding free spins after a
            // response with none still proceeds, but a later one, with free spins on both, returns
            // here.
            if (SpinResult.freeSpins > 0 &&
                GameStateMachine.Stop.PreviousResponse
                    .FreeSpins.Count > 0)
            {
                return;
            }

            if (ProgressiveState.isActive)
            {
                // When the progressive is active but the panel is still NotAllowed, this spin only
                // initializes the panel and the base run is not invoked.
                if (_progressPanel.ProgressFeatureStatus == PuzzleProgressFeatureStatus.NotAllowed)
                {
                    Initialize();
                    return;
                }

                base.Run(awaiter);
            }
            else
            {
                if (!ProgressiveState.isActive &&
                    _progressPanel.ProgressFeatureStatus != PuzzleProgressFeatureStatus.NotAllowed)
                {
                    // Teardown happens when the progressive has gone inactive while the panel
                    // still shows a state other than NotAllowed.
                    Deinitialize();
                }
            }
        }

        /// <summary>
        /// Run bonus by spin result.
        /// </summary>
        protected override async Task ProgressBonus(ProgressResult progressResult, ProgressiveState progressiveDto)
        {
            // Non-bonus progress results leave the panel untouched here.
            if (progressResult.IsBonus)
            {
                ProcessBonusResult(
                    await _progressBonus.Run(SpinResult));

                // The prize pool is cleared on the entry before the panel update, so the panel is
                // redrawn with an empty pool after the payout.
                progressiveDto.coinsPrizePool = 0d;
                await _progressPanel.UpdateProgressAsync(SpinResult, progressiveDto);
            }
        }

        /// <summary>
        /// Running Slot Started method handler.
        /// </summary>
        protected override async void SlotStarted()
        {
            // The bonus is restored only for a scatter spin whose minigame id belongs to this
            // bonus.
            if (SpinResult.scatter && _progressBonus.BonusIds.Contains(SpinResult.minigameId))
            {
                // The original flag lets a panel that was switched on only for this bonus be
                // switched off again, on both normal completion and cancellation.
                bool isActiveTemp = ProgressiveState.isActive;

                try
                {
                    if (!isActiveTemp)
                    {
                        // isActive must be true before Initialize, or Initialize would skip the
                        // panel, bonus and tooltip setup.
                        ProgressiveState.isActive = true;
                        Initialize();
                    }

                    // Flagging the bonus as restored makes ProcessBonusResult skip its panel
                    // reset.
                    _isRestoredBonus = true;
                    ProcessBonusResult(await _progressBonus.Run(SpinResult));

                    if (!isActiveTemp)
                    {
                        Deinitialize();
                        ProgressiveState.isActive = false;
                    }
                }
                catch (System.OperationCanceledException)
                {
                    if (!isActiveTemp)
                    {
                        Deinitialize();
                        ProgressiveState.isActive = false;
                    }
                }

                // Both the completed and the cancelled path reach the win message and resume the
                // state machine.
                SendWinMessage();
                GameStateMachine.Resume();
            }
        }

        /// <summary>
        /// Make bonus result dependent on spin result.
        /// </summary>
        /// <param name="result">Bonus result.</param>
        protected override void ProcessBonusResult(ProgressBonusResult result)
        {
            // The panel resets to the progressive size only for bonuses not marked restored, and
            // the flag is cleared on every call.
            if (!_isRestoredBonus)
            {
                _progressPanel.Reset(ProgressiveState.progressiveSize);
            }

            _isRestoredBonus = false;

            // The prize is cast to long before being added, so a prize of 12.9 adds 12.
            CurrentResponse.WinAmount += (long)result.ProgressivePrize;
        }

        /// <summary>
        /// Handle feature is available state.
        /// </summary>
        /// <param name="message">Message.</param>
        public void Handle(PuzzleProgressFeatureEvents.Activated message)
        {
            // Only a successful increase broadcasts a BetChanged built from the bet manager's
            // current feature values with source Other, then refreshes the panel state.
            if (_featureActivationManager.TryIncreaseFeature())
            {
                MachineEnvironment.EventAggregator.SendMessage(new BetEvents.BetChanged(
                    MachineEnvironment.BetManager.FeatureValue,
                    MachineEnvironment.BetManager.TotalFeatureValue,
                    BetUpdateSource.Other,
                    false));

                ActivateFeatureByBet();
            }
        }

        /// <summary>
        /// Handle timer finished state.
        /// </summary>
        /// <param name="message">Message.</param>
        public void Handle(PuzzleProgressFeatureEvents.TimerFinished message)
        {
            // The timer's end deinitializes the panel without checking the feature state.
            Deinitialize();
        }

        /// <summary>
        /// Method unlocking puzzle panel
        /// </summary>
        protected void UnlockPanel(SpinResponse spinResponse)
        {
            ActivateFeatureByBet();
        }

        /// <summary>
        /// Method locking puzzle panel
        /// </summary>
        protected void PanelLock(SpinResponse spinResponse)
        {
            if (ProgressiveState.isActive)
            {
                // Locking keeps whether the feature was active: an active state becomes
                // LockedActive, any other becomes LockedInactive.
                PuzzleProgressFeatureStatus featureState = _featureActivationManager.GetFeatureState();
                _progressPanel.ActivateFeature((PuzzleProgressMapStatusExtension.IsActiveState(featureState)) ?
                    PuzzleProgressFeatureStatus.LockedActive : PuzzleProgressFeatureStatus.LockedInactive);
            }
        }

        /// <summary>
        /// Show tooltip.
        /// </summary>
        protected override void OnInitToIdle(Event e)
        {
            // Without a tooltip the base transition is not run; with one, a popup-opened message
            // is sent and panel touch is disabled while it shows.
            if (_tooltip != null)
            {
                base.OnInitToIdle(e);
                MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsOpened>();
                _progressPanel.EnableTouch(false);
            }
        }

        /// <summary>
        /// On request make to back end.
        /// </summary>
        protected override void OnMakeRequest()
        {
            base.OnMakeRequest();

            // Touch is restored on a request only when a tooltip exists, matching where
            // OnInitToIdle disabled it.
            if (_tooltip != null)
            {
                _progressPanel.EnableTouch(true);
            }
        }

        /// <summary>
        /// Tooltip start button click handler.
        /// </summary>
        private void TooltipStartButtonOnClicked()
        {
            // Posting "default" to the tooltip's state machine, re-enabling touch and sending
            // PopupIsClosed undo what OnInitToIdle did.
            _tooltip.PostStateMachineEvent("default");
            _progressPanel.EnableTouch(true);
            MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
        }

        /// <summary>
        /// Deinitialize panel.
        /// </summary>
        public override void Deinitialize()
        {
            _progressPanel.Deinitialize();

            if (_tooltip != null)
            {
                _tooltip.Deinitialize();
                // Clearing the tooltip makes OnInitToIdle and OnMakeRequest skip their tooltip
                // steps until InitializeTooltip runs again.
                _tooltip = null;
            }

            if (_tooltipStartButton != null)
            {
                // The button reference is kept, so Unsubscribe removes the handler again; removing
                // a handler that is not attached does nothing in C#.
                _tooltipStartButton.Clicked -= TooltipStartButtonOnClicked;
            }

            base.Deinitialize();
        }
    }
}
