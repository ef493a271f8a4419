using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.Components;
using Monosyne.Events;
using Slots.Common;

namespace TelmeRia.Shared.Slot.Components.Bonus.AfterBonus
{
    /// <summary>
    /// Keeps the footer total-win display in step with wins awarded after a bonus. During free
    /// spins a bonus win is added to FreeSpinsAmount and the footer is animated to the new value.
    /// Otherwise it is added to WinAmount and a Win slot event is broadcast. The footer is also
    /// refreshed when the StopToBonus transition triggers and when the Bonus state is entering.
    /// Subscribe and Unsubscribe attach and detach the same handlers and the aggregator listener as
    /// a pair.
    /// </summary>
    public class DefaultTotalWinAfterBonusComponent : SlotComponent, IListener<AfterBonusEvent.Win>
    {
        private readonly IFooterFreeSpinsTotalWinController _footerFreeSpinsTotalWinController;
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ICondition _isFs;

        public DefaultTotalWinAfterBonusComponent(IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController, IGameStateMachine<SpinResponse> stm, IEventAggregator eventAggregator, IResponseProvider<SpinResponse> responseProvider)
        {
            _footerFreeSpinsTotalWinController = footerFreeSpinsTotalWinController;
            _stm = stm;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            
            // The condition is bound to the provider, so each IsSatisfied call checks whatever
            // response is current at that moment.
            _isFs = new IsFreeSpins<SpinResponse>().WrapWithProvider(responseProvider);
        }
        
        public override void Subscribe()
        {
            base.Subscribe();

            _stm.GetStopToBonus().Triggered += UpdateFsTotalWin;
            _stm.GetBonus().Entering += UpdateFsTotalWin;
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            _stm.GetStopToBonus().Triggered -= UpdateFsTotalWin;
            _stm.GetBonus().Entering -= UpdateFsTotalWin;
            base.Unsubscribe();
        }

        /// <summary>
        /// Adapts the state machine's event signature to the parameterless refresh.
        /// </summary>
        private void UpdateFsTotalWin(Event e)
        {
            UpdateFsTotalWin();
        }
        
        private void UpdateFsTotalWin()
        {
            // Free spins show the accumulated free-spins amount, and other modes show the current
            // spin's win.
            if (_isFs.IsSatisfied())
            {
                _footerFreeSpinsTotalWinController.StartDigitAnimation((long) _responseProvider.Current.FreeSpinsAmount);
            }
            else
            {
                _footerFreeSpinsTotalWinController.StartDigitAnimation(_responseProvider.Current.WinAmount);
            }
        }

        /// <summary>
        /// Example: during free spins, a FreeSpinsAmount of 200 plus a win of 50 becomes 250 and is
        /// animated. Outside free spins, a WinAmount of 100 plus 30 becomes 130 and is broadcast.
        /// </summary>
        public void Handle(AfterBonusEvent.Win message)
        {
            if (_isFs.IsSatisfied())
            {
                _responseProvider.Current.FreeSpinsAmount += message.WinAmount;
                _footerFreeSpinsTotalWinController.StartDigitAnimation((long)_responseProvider.Current.FreeSpinsAmount);
            }
            else
            {
                _responseProvider.Current.WinAmount += message.WinAmount;
                // Win resolves to SlotEvents.Win through the static using, not to
                // AfterBonusEvent.Win.
                _eventAggregator.SendMessage<Win>(new Win(_responseProvider.Current.WinAmount));
            }
        }
    }
}
