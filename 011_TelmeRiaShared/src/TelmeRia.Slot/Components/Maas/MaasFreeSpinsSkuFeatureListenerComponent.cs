/*
 * FreeSpinsStarted and the slot state's StopGeneralFreeSpins event bracket a bought free-spins
 * run. The start handler stores the message's total bet on MaasDefaultBetManager, raises
 * IsBuyBonusFeatureActive and puts that bet on the footer. The stop handler acts only while that
 * flag is set: it clears the flag and puts the bet manager's TotalFeatureValue back on the footer.
 * Subscribe attaches both hooks and Unsubscribe detaches them, so Unsubscribe is needed to drop
 * the event handler.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Events.SkuGames;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using Slots.Common;

namespace TelmeRia.Shared.Slot.Components.Sku
{
    /// <summary>
    /// Free spins bought as a SKU on a Maas machine: while they play, the bet is the one they were bought at (the
    /// footer shows it); when the machine's free spins end, the player's bet comes back.
    /// </summary>
    public class MaasFreeSpinsSkuFeatureListenerComponent : SlotComponent, IListener<FreeSpinsStarted>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ISpinStopFooter _spinStopFooter;
        private readonly MaasDefaultBetManager _betManager;

        public MaasFreeSpinsSkuFeatureListenerComponent(IEventAggregator eventAggregator,
            ISpinStopFooter spinStopFooter,
            IGameStateMachine<SpinResponse> stateMachine,
            MaasDefaultBetManager betManager)
        {
            _eventAggregator = eventAggregator;
            _spinStopFooter = spinStopFooter;
            StateMachine = stateMachine;
            _betManager = betManager;
        }

        protected IGameStateMachine<SpinResponse> StateMachine { get; }

        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
            MachineEnvironment.SlotState.StopGeneralFreeSpins += OnStopGeneralFreeSpins;
        }

        public override void Unsubscribe()
        {
            // Detaches in the reverse order of Subscribe and calls base last.
            _eventAggregator.RemoveListener(this);
            MachineEnvironment.SlotState.StopGeneralFreeSpins -= OnStopGeneralFreeSpins;
            base.Unsubscribe();
        }

        public virtual void Handle(FreeSpinsStarted message)
        {
            _betManager.SetBuyBonusFeatureBetValue(message.TotalBet);
            _betManager.IsBuyBonusFeatureActive = true;
            _spinStopFooter.SetTotalBet(message.TotalBet);
        }

        private void OnStopGeneralFreeSpins(SpinResponse response)
        {
            // Free spins that end without a preceding FreeSpinsStarted leave the footer as it is.
            if (!_betManager.IsBuyBonusFeatureActive)
                return;

            // The flag is cleared first, so a second stop event does nothing.
            _betManager.IsBuyBonusFeatureActive = false;
            _spinStopFooter.SetTotalBet(_betManager.TotalFeatureValue);
        }
    }
}
