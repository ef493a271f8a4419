/*
 * Drives the feature-bet indicator and the selection popup for this game. On the first entry into
 * the init-game state it checks OnStartCondition. If that condition fails, it opens the selection
 * popup and enables indicator clicks. If it holds, it skips the popup and publishes an Enable
 * event carrying the bet manager's current flag. Handling that event copies the flag to both the
 * indicator and the bet manager. Pressing the indicator reopens the popup under the current
 * stage's cancellation token.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components.FeatureBet;
using Slots.Common;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot256.FeatureBet
{
    internal class Slot256FeatureBetComponent : FeatureBetComponent<IFeatureBetIndicator>, IListener<FeatureBetEvents.Enable>
    {
        private readonly Slot256FeatureBetController _featureBetController;
        private readonly Slot256BetManager _betManager;
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly IEventPublisher _eventPublisher;
        private readonly IStageHolder _stageHolder;

        public Slot256FeatureBetComponent(IConditionProvider conditionProvider, Slot256FeatureBetController featureBetController,
            Slot256BetManager betManager, IGameStateMachine<SpinResponse> stm,
            IEventPublisher eventPublisher, IStageHolder stageHolder) : base(conditionProvider)
        {
            _featureBetController = featureBetController;
            _betManager = betManager;
            _stm = stm;
            _eventPublisher = eventPublisher;
            _stageHolder = stageHolder;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stm.GetInitGame().Entered += OnInitialize;
        }

        public override void Unsubscribe()
        {
            // Also detached here in case the init-game state was never entered before
            // unsubscribing.
            _stm.GetInitGame().Entered -= OnInitialize;
            base.Unsubscribe();
        }

        private void OnInitialize()
        {
            // Detaches itself first, so the start-up logic runs once per subscription even if the
            // init-game state is entered again.
            _stm.GetInitGame().Entered -= OnInitialize;
            if (!OnStartCondition.IsSatisfied())
            {
                // Started without awaiting, so the indicator is enabled while the popup is still
                // open.
                ShowSelectionPopupAsync();
                EnableIndicator();
                return;
            }
            
            _eventPublisher.SendMessage(new FeatureBetEvents.Enable(_betManager.IsFeatureBetEnabled));
        }
        
        protected override void OnIndicatorPressed()
        {
            ShowSelectionPopupAsync();
        }

        private async Task ShowSelectionPopupAsync()
        {
            try
            {
                // Cancelling the current stage cancels the popup. That cancellation is swallowed,
                // so a stage change ends the popup without an error.
                await _featureBetController.ShowSelectionPopupAsync(_stageHolder.CurrentStage.StageCancellationToken);
            }
            catch (OperationCanceledException)
            {
                // Ignore
            }
        }

        protected override IFeatureBetIndicator CreateFeatureBetIndicator()
        {
            return _featureBetController.Indicator;
        }
        
        protected override void EnableIndicator()
        {            
            _featureBetController.EnableIndicatorEvents(true);
        }

        protected override void DisableIndicator()
        {            
            _featureBetController.EnableIndicatorEvents(false);
        }

        /// <summary>
        /// Sets the indicator's visual state and the bet manager's flag from the same message
        /// value, which keeps the two in step.
        /// </summary>
        public void Handle(FeatureBetEvents.Enable message)
        {
            _featureBetController.Indicator.IsEnabled = message.IsEnabled;
            _betManager.IsFeatureBetEnabled = message.IsEnabled;
        }
    }
}
