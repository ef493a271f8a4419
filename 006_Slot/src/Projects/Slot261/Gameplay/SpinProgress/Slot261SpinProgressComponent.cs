/*
 * Ties a spin-progress facade to the game loop. It refreshes progress data each time the
 * MakeRequest state exits, sets up progress on the first entry into InitGame, re-reads the bet
 * state when a BetChanged message passes its check, and runs the facade's state update as a runner
 * step. Subscribe and Unsubscribe pair every hookup. _totalFeatureValue is seeded in
 * InitializeAsync and is the value the bet handler compares against.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using Monosyne.Fsm;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot261.SpinProgress
{
    public class Slot261SpinProgressComponent : SlotComponent, IRunnerComponent, IListener<BetChanged>
    {
        private readonly Slot261ProgressFacade _progressFacade;
        private readonly IEventAggregator _eventAggregator;
        private readonly GameFeatureManager _featureManager;
        private readonly BaseState _makeRequest;
        private readonly BaseState _initGame;
        private readonly ICondition _isSpinProgressActive;

        /// <summary>
        /// Last seen feature value. It is seeded from the feature manager on initialization and
        /// overwritten with the message's total bet in Handle.
        /// </summary>
        private long _totalFeatureValue;

        public Slot261SpinProgressComponent(Slot261ProgressFacade progressFacade,
            IEventAggregator eventAggregator,
            IGameStateMachine stm,
            GameFeatureManager featureManager,
            IConditionProvider conditionProvider)
        {
            _progressFacade = progressFacade;
            _eventAggregator = eventAggregator;
            _featureManager = featureManager;

            _makeRequest = stm.GetState<BaseState>("MakeRequest");
            _initGame = stm.GetState<BaseState>("InitGame");
            _isSpinProgressActive = conditionProvider.GetCondition<ICondition>("IsSpinProgressActive");
        }

        public override void Subscribe()
        {
            base.Subscribe();

            _eventAggregator.AddListener(this);
            
            _makeRequest.Exited += UpdateModel;
            _initGame.Entered += InitializeProgress;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);
            _totalFeatureValue = _featureManager.TotalFeatureValue;
        }

        public override void Unsubscribe()
        {
            _makeRequest.Exited -= UpdateModel;
            _initGame.Entered -= InitializeProgress;

            _eventAggregator.RemoveListener(this);
            
            base.Unsubscribe();
        }

        private void InitializeProgress()
        {
            // The handler detaches itself first, so progress is set up only on the first InitGame
            // entry and later entries do nothing here.
            _initGame.Entered -= InitializeProgress;

            var enabled = _isSpinProgressActive.IsSatisfied();
            
            // The facade gets its enabled flag either way. When progress is disabled, no data or
            // bet state is loaded.
            _progressFacade.SetEnabled(enabled);
            
            if (!enabled)
            {
                return;
            }

            // Progress data is loaded before the current bet state is applied.
            UpdateModel();
            
            _progressFacade.SetCurrentBetStateAsync();
        }

        public void Handle(BetChanged message)
        {
            // Returns early when the stored value equals the manager's current TotalFeatureValue,
            // so nothing is refreshed in that case.
            if (_totalFeatureValue == _featureManager.TotalFeatureValue)
            {
                return;
            }

            _totalFeatureValue = message.TotalBet;

            _progressFacade.SetCurrentBetStateAsync();
        }

        /// <summary>
        /// While progress is active, AddRef holds the awaiter open until the facade update
        /// finishes. Release in finally lets the awaiter complete even if the update throws, and
        /// cancellation is swallowed so the step ends quietly. When progress is inactive, the
        /// method returns without touching the awaiter.
        /// </summary>
        public async void Run(Awaiter<bool> awaiter)
        {
            if (!_isSpinProgressActive.IsSatisfied())
            {
                return;
            }
            
            awaiter.AddRef();
            
            try
            {
                await _progressFacade.UpdateStateAsync();
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                awaiter.Release();
            }
        }

        private void UpdateModel()
        {
            _progressFacade.UpdateSpinProgressData();
        }
    }
}
