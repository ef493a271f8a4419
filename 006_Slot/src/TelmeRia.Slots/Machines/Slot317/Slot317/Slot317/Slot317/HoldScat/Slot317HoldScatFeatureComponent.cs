/*
 * Guards bet changes while the hold-scat feature has progress. On initialization it takes the bet
 * id from the start-game response, applies it to the bet manager and broadcasts a BetChanged
 * message. When the state machine's init-to-idle transition finishes, it feeds the start-game spin
 * response to the feature controller so that held scatters are restored. A BetChangeRequest either
 * goes straight through or, when progress would be lost, first shows the change-bet popup and acts
 * only on confirmation. BetChanged messages that carry a new bet id reset progress outside free
 * spins.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Fsm;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using Slots.Common;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot317.HoldScat {
    
    internal class Slot317HoldScatFeatureComponent : ListenerSlotComponent, IListener<BetChangeRequest>, IListener<BetChanged> {
        
        private readonly GameFeatureManager _betManager;
        
        private readonly ISlotStateProvider _slotStateProvider;
        
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        
        private readonly IEventAggregator _eventAggregator;
        
        private readonly IStageHolder _stageHolder;
        
        private readonly ISlot317ChangeBetPopupController _changeBetPopupController;
        
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        
        /// <summary>
        /// True for an increase while the total bet already equals the maximum.
        /// </summary>
        private bool CanSkipIncreaseMax(BetChangeType type) {
            return type == BetChangeType.Increase && _betManager.TotalFeatureValue == _betManager.MaxFeatureValue;
        }
        
        private bool CanSkipDecreaseMax(BetChangeType type) {
            return type == BetChangeType.Decrease && _betManager.TotalFeatureValue == _betManager.MinFeatureValue;
        }
        
        private bool CanSkipMaxBetFs(BetChangeType type) {
            return type == BetChangeType.MaxBet && _slotStateProvider.IsFreespins;
        }
        
        private readonly Slot317HoldScatFeatureController _holdScatFeatureController;
        
        /// <summary>
        /// The popup is skipped for max bet during free spins, for an increase at the maximum, for
        /// a decrease at the minimum, or when no hold scatters are tracked. Example: a Decrease at
        /// MinFeatureValue runs ChangeBetAction directly even while scatters are held.
        /// </summary>
        private bool CanSkipPopup(BetChangeType type) {
            return CanSkipMaxBetFs(type) || CanSkipIncreaseMax(type) || CanSkipDecreaseMax(type) || !_holdScatFeatureController.HasProgress;
        }
        
        /// <summary>
        /// Last bet id this component has seen. IsBetChanged compares it with the bet manager's id
        /// so that BetChanged messages leaving the id unchanged are ignored. That includes the one
        /// sent from InitializeAsync right after the id is stored, provided the manager's BetId
        /// then matches it.
        /// </summary>
        private int _betId;
        
        private bool IsBetChanged {
            get {
                return this._betManager.BetId != this._betId;
            }
        }
        
        public Slot317HoldScatFeatureComponent(
        IStageHolder stageHolder, 
        GameFeatureManager betManager, 
        ISlotStateProvider slotStateProvider, 
        IGameStateMachine<SpinResponse> stateMachine, 
        IEventAggregator eventAggregator, 
        ISlot317ChangeBetPopupController changeBetPopupController, 
        IStartGameResponseProvider startGameResponseProvider, 
        Slot317HoldScatFeatureController holdScatFeatureController) {
            this._stageHolder = stageHolder;
            this._betManager = betManager;
            this._eventAggregator = eventAggregator;
            this._slotStateProvider = slotStateProvider;
            this._stateMachine = stateMachine;
            this._changeBetPopupController = changeBetPopupController;
            this._startGameResponseProvider = startGameResponseProvider;
            this._holdScatFeatureController = holdScatFeatureController;
        }
        
        public override async Task InitializeAsync(CancellationToken token) {
            await base.InitializeAsync(token);
            _betId = _startGameResponseProvider.Response.SpinResponse.Bet.Id;
            _betManager.SetFeatureId(_betId);
            // Sent without awaiting, so initialization finishes without waiting for the listeners.
            _eventAggregator.SendMessageAsync(new BetChanged(_betManager.FeatureValue, _betManager.TotalFeatureValue, BetUpdateSource.FromOther, false), null);
        }
        
        public override void Subscribe() {
            base.Subscribe();
            // Restoring held scatters from the start-game response waits until the init-to-idle
            // transition has finished.
            _stateMachine.GetInitToIdle().Finished += UpdateHoldScatFeature;
        }
        
        public override void Unsubscribe() {
            // Detached before the base unsubscribe, reversing the order used in Subscribe.
            _stateMachine.GetInitToIdle().Finished -= UpdateHoldScatFeature;
            base.Unsubscribe();
        }
        
        private void UpdateHoldScatFeature() {
            _holdScatFeatureController.ProcessResponse(_startGameResponseProvider.Response.SpinResponse);
        }
        
        /// <summary>
        /// Because this handler is async void, the sender cannot observe exceptions from the popup.
        /// When the popup is shown, ChangeBetAction runs after Handle has already returned.
        /// </summary>
        public async void Handle(BetChangeRequest message) {
            if (CanSkipPopup(message.BetChangeType)) {
                message.ChangeBetAction();
                return;
            }
            // The popup is bound to the cancellation token of the current stage.
            CancellationToken token = this._stageHolder.CurrentStage.StageCancellationToken;
            // If the popup resolves false, the bet and the held scatters stay as they are, and
            // ChangeBetAction is never called.
            if (await _changeBetPopupController.ShowBetChangePopupAsync(token)) {
                // Icons are replaced while _curHoldScats still lists the held positions. Running
                // ResetProgress first would leave nothing to replace.
                _holdScatFeatureController.ReplaceToRandomIcons();
                _holdScatFeatureController.ResetProgress();
                message.ChangeBetAction();
            }
        }
        
        public void Handle(BetChanged message) {
            if (!this.IsBetChanged) {
                return;
            }
            _betId = _betManager.BetId;
            // During free spins the new bet id is still recorded, but the held scatters keep their
            // progress.
            if (!_slotStateProvider.IsFreespins) {
                _holdScatFeatureController.ResetProgress();
            }
        }
    }
}
