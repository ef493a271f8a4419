/*
 * Keeps the Slot348 spin-progress panel in step with the game state machine and with bet changes.
 * Leaving MakeRequest and entering Scatter both refresh the progress data. Entering MakeRequest
 * plays the genie lamp spin animation while progress is active. The first InitGame entry sets up
 * the panel, and entering Idle returns the footer to idle spin. Bet changes reach the facade only
 * when the feature manager's total feature value differs from the cached one, and Unsubscribe
 * detaches the same handlers that Subscribe attaches.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot348.Progress.Events;
using Monosyne.Fsm;
using Slots.Common;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot348.Genie;

namespace TelmeRia.Slot.Slot.Slot348.Progress
{
    public class Slot348SpinProgressComponent : SlotComponent, IListener<BetChanged>
    {
        private readonly Slot348SpinProgressFacade _progressFacade;
        private readonly IEventAggregator _eventAggregator;
        private readonly GameFeatureManager _featureManager;
        private readonly Slot348GenieController _genieAnimController;

        private readonly BaseState _makeRequest;
        private readonly BaseState _scatter;
        private readonly BaseState _initGame;
        private readonly BaseState _idle;
        private readonly ICondition _isSpinProgressActive;

        private readonly ISpinStopFooter _footer;
        /// <summary>
        /// Last total feature value seen. It is seeded in InitializeAsync and compared in Handle so
        /// that bet changes which leave it unchanged are ignored.
        /// </summary>
        private long _totalFeatureValue;


        public Slot348SpinProgressComponent(Slot348SpinProgressFacade progressFacade, IEventAggregator eventAggregator, GameFeatureManager featureManager,
            IGameStateMachine stm, IConditionProvider conditionProvider, ISpinStopFooter footer, Slot348GenieController genieAnimController)
        {
            _progressFacade = progressFacade;
            _eventAggregator = eventAggregator;
            _featureManager = featureManager;
            _footer = footer;
            _genieAnimController = genieAnimController;
            _makeRequest = stm.GetState<BaseState>("MakeRequest");
            _scatter = stm.GetState<BaseState>("Scatter");
            _initGame = stm.GetState<BaseState>("InitGame");
            _idle = stm.GetState<BaseState>("Idle");
            _isSpinProgressActive = conditionProvider.GetCondition<ICondition>("IsSpinProgressActive");
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
            _makeRequest.Exited += UpdateModel;
            _makeRequest.Entering += AnimateLamp;
            _scatter.Entering += UpdateModel;
            _initGame.Entered += InitializeProgress;
            _idle.Entering += OnIdle;
        }

        /// <summary>
        /// Runs on entering MakeRequest. The lamp spin animation plays only while the
        /// IsSpinProgressActive condition holds.
        /// </summary>
        private void AnimateLamp()
        {
            if (_isSpinProgressActive.IsSatisfied())
            {
                _genieAnimController.OnRegularSpinAnim();
            }
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);
            _totalFeatureValue = _featureManager.TotalFeatureValue;
        }


        public override void Unsubscribe()
        {
            _makeRequest.Exited -= UpdateModel;
            _makeRequest.Entering -= AnimateLamp;
            _scatter.Entering -= UpdateModel;
            _initGame.Entered -= InitializeProgress;
            _idle.Entering -= OnIdle;
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        /// <summary>
        /// The enabled state is set on every call, so an unsatisfied condition turns the panel off.
        /// Progress data and then bet state are refreshed only while the condition holds.
        /// </summary>
        public void UpdateProgress()
        {
            bool isActive = _isSpinProgressActive.IsSatisfied();
            _progressFacade.SetEnabled(isActive);
            if (isActive)
            {
                UpdateModel();
                _progressFacade.SetCurrentBetStateAsync();
            }
        }

        /// <summary>
        /// Example: with 100 cached, a new total of 100 returns at once. A new total of 200 stores
        /// 200 and refreshes the bet state, so a second event that still reports 200 does nothing.
        /// </summary>
        public void Handle(BetChanged message)
        {
            if (_totalFeatureValue == _featureManager.TotalFeatureValue)
            {
                return;
            }
            _totalFeatureValue = _featureManager.TotalFeatureValue;
            _progressFacade.SetCurrentBetStateAsync();
        }

        /// <summary>
        /// Detaches itself first, so this setup runs on the first InitGame entry only. Later
        /// entries of that state leave the panel as it is.
        /// </summary>
        private void InitializeProgress()
        {
            _initGame.Entered -= InitializeProgress;
            _genieAnimController.OnIdleLamp();
            UpdateProgress();
        }

        private void OnIdle()
        {
            _footer.ToIdleSpin();
        }

        private void UpdateModel()
        {
            _progressFacade.UpdateSpinProgressData();
        }
    }
}
