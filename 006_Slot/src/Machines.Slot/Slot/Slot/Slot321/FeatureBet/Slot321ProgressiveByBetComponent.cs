/*
 * Keeps the progressive-by-bet display in step with the current bet and game mode. It listens for
 * bet changes and free-spin Started, Ended and Recovery messages through the event aggregator, and
 * hooks game state machine states. Entering InitGame fills the repositories and creates the sticky
 * icon collector. Entering MakeRequest clears collected icons and decrements progress, and leaving
 * MakeRequest refills the repositories. Bet and mode changes are written to the shared state model
 * first; then the controller redraws, reading that model to pick the repository item. Subscribe
 * must run before any handler can fire, and Unsubscribe detaches the same handlers.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot321.StickyIcons;
using TelmeRia.Slot.Slot.Slot321.StickyIcons.Controller;
using Monosyne.Fsm;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot321.FeatureBet
{
    internal class Slot321ProgressiveByBetComponent : SlotComponent,
        IListener<BetChanged>,
        IListener<Started>,
        IListener<Ended>,
        IListener<Recovery>
    {
        /// <summary>
        /// Lets one bet redraw run at a time, so overlapping bet changes each set the model and
        /// redraw in turn instead of interleaving.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);

        private readonly IStageHolder _stageHolder;
        private readonly GameFeatureManager _featureManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;

        private readonly ISpinStopFooter _spinStopFooter;
        private readonly Slot321ProgressiveByBetController _progressiveByBetController;
        private readonly Slot321StickyIconsController _stickyIconsController;
        private readonly Slot321StickyIconCollector _stickyIconsCollector;
        private readonly Slot321ProgressiveByBetSlotStateModel _progressiveSlotStateModel;

        public Slot321ProgressiveByBetComponent(
            IStageHolder stageHolder,
            GameFeatureManager featureManager,
            IEventAggregator eventAggregator,
            IGameStateMachine<SpinResponse> gameStateMachine,
            ISpinStopFooter spinStopFooter,
            Slot321ProgressiveByBetController progressiveByBetController,
            Slot321StickyIconsController stickyIconsController,
            Slot321StickyIconCollector stickyIconCollector,
            Slot321ProgressiveByBetSlotStateModel progressiveSlotStateModel)
        {
            _stageHolder = stageHolder;
            _featureManager = featureManager;
            _eventAggregator = eventAggregator;
            _gameStateMachine = gameStateMachine;
            _spinStopFooter = spinStopFooter;
            _progressiveByBetController = progressiveByBetController;
            _stickyIconsController = stickyIconsController;
            _stickyIconsCollector = stickyIconCollector;
            _progressiveSlotStateModel = progressiveSlotStateModel;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);
            // Seeds the model's bet from the feature manager so the first redraw has a bet to look
            // up before any BetChanged message arrives.
            _progressiveSlotStateModel.SetBet(_featureManager.FeatureValue);
        }
        
        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
            // States are looked up by name: InitGame entry builds the repositories before the
            // first redraw, MakeRequest entry starts a new spin's bookkeeping, and MakeRequest
            // exit reloads the repositories after each request state.
            _gameStateMachine.GetState<BaseState>("InitGame").Entering += OnInitGame;
            _gameStateMachine.GetState<BaseState>("MakeRequest").Entering += OnStartSpinning;
            _gameStateMachine.GetState<BaseState>("MakeRequest").Exited += UpdateModel;
            // The end of the init-to-idle transition switches the model to base game mode.
            _gameStateMachine.GetInitToIdle().Finished += OnEnteringBaseGame;
        }

        public override void Unsubscribe()
        {
            // Detaches exactly the handlers Subscribe attached, on the same states, so the
            // component stops reacting after teardown.
            _gameStateMachine.GetState<BaseState>("InitGame").Entering -= OnInitGame;
            _gameStateMachine.GetState<BaseState>("MakeRequest").Entering -= OnStartSpinning;
            _gameStateMachine.GetState<BaseState>("MakeRequest").Exited -= UpdateModel;
            _gameStateMachine.GetInitToIdle().Finished -= OnEnteringBaseGame;
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        private void OnInitGame()
        {
            // Fills both mode repositories from the data providers before the sticky icon
            // collector is created.
            UpdateModel();
            
            _stickyIconsCollector.Create();
        }

        private void UpdateModel()
        {
            _progressiveByBetController.UpdateModel();
        }

        public void Handle(BetChanged message)
        {
            ChangeBet(message.Count);
        }

        private void OnEnteringBaseGame()
        {
            ChangeMode(Slot321ProgressiveByBetMode.BaseGame);
        }

        public void Handle(Ended message)
        {
            ChangeMode(Slot321ProgressiveByBetMode.BaseGame);
        }

        public void Handle(Started message)
        {
            ChangeMode(Slot321ProgressiveByBetMode.FreeSpins);
        }

        public void Handle(Recovery message)
        {
            // Recovery is handled the same as Started and switches to free-spins mode.
            ChangeMode(Slot321ProgressiveByBetMode.FreeSpins);
        }
        
        // Begin invalidate flow
        private async void ChangeBet(long totalBet)
        {
            // The bet arrives as a long and is compared to the model's double value with a
            // tolerance check. An unchanged bet returns before touching the footer or the
            // semaphore; for example, BetChanged with 500 while the model holds 500.0 does
            // nothing.
            if (((double)totalBet).IsDoubleEquals(_progressiveSlotStateModel.CurrentBetValue))
            {
                return;
            }

            var acquired = false;
            try
            {
                // The token comes from the current stage, so leaving the stage cancels both the
                // wait and the redraw.
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                // The footer stays busy through the wait and the redraw; the finally block returns
                // it to idle after success or cancellation.
                _spinStopFooter?.ToBusySpin();
                await _semaphoreSlim.WaitAsync(token);
                // Set only after the wait succeeds, so a wait cancelled before entry does not
                // release a slot it never took.
                acquired = true;
                // The model is updated inside the lock so the redraw below reads this bet and not
                // one from a concurrent change.
                _progressiveSlotStateModel.SetBet(totalBet);
            
                await _progressiveByBetController.InvalidateViewAsync(token).WithCancellation(token);
            }
            catch (OperationCanceledException) { }
            finally
            {
                if (acquired)
                {
                    _semaphoreSlim.Release();
                }
                _spinStopFooter?.ToIdleSpin();
            }
        }

        private async void ChangeMode(Slot321ProgressiveByBetMode newMode)
        {
            // Repeat modes are skipped; for example, Ended arriving after the init-to-idle handler
            // already set BaseGame causes no second redraw.
            if (newMode.Equals(_progressiveSlotStateModel.CurrentMode))
            {
                return;
            }

            try
            {
                // The mode is set before the redraw because the controller reads CurrentMode to
                // choose which repository to draw from.
                _progressiveSlotStateModel.SetCurrentMode(newMode);
                await _progressiveByBetController.InvalidateViewAsync(_stageHolder.CurrentStage.StageCancellationToken);
            }
            catch (OperationCanceledException) { }
        }

        private void OnStartSpinning()
        {
            // At each spin request, collected sticky icons are cleared and the progress indicator
            // steps down once.
            _stickyIconsController.ClearCollectedIcons();
            _progressiveByBetController.DecrementProgress();
        }
    }
}
