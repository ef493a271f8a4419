/*
 * Applies bet changes for the average-bet feature. It sets the bet manager's feature id from the
 * denomination provider or its feature value from the last spin, or it writes the average bet
 * straight to the footer. The two bet-manager paths end by broadcasting BetChanged with the
 * manager's updated values; the footer path sends nothing.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot268.Jackpot.Denomination;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot277.AverageBet
{
    public class Slot277AverageBetController : IAverageBetController
    {
        #region Fields

        private readonly IBetManagerProvider          _betManagerProvider;
        private readonly IEventAggregator             _eventAggregator;
        private readonly IDenominationDataProvider    _denominationDataProvider;
        private readonly IAverageBetDataProvider      _averageBetDataProvider;
        private readonly ISpinStopFooter              _footer;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        #endregion

        #region Constructor

        public Slot277AverageBetController(IBetManagerProvider             betManagerProvider,
                                           IEventAggregator                eventAggregator,
                                           IResponseProvider<SpinResponse> responseProvider,
                                           IDenominationDataProvider       denominationDataProvider,
                                           IAverageBetDataProvider         averageBetDataProvider,
                                           ISpinStopFooter                 footer)
        {
            _betManagerProvider = betManagerProvider;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _denominationDataProvider = denominationDataProvider;
            _averageBetDataProvider = averageBetDataProvider;
            _footer = footer;
        }
		
        #endregion

        public void SetEligibleBet()
        {
            // The denomination provider's bet id becomes the bet manager's feature id.
            int eligibleBetId = _denominationDataProvider.GetDenominationBetId();

            _betManagerProvider.BetManager.SetFeatureId(eligibleBetId);

            SendBetChangedEvent();
        }

        public void SetAverageBet()
        {
            double avgBet = _averageBetDataProvider.GetAverageBet();

            // The cast truncates toward zero, so an average of 12.7 shows as a total bet of 12. No
            // BetChanged is sent here, so listeners are not notified.
            _footer.SetTotalBet(( long )avgBet);
        }

        public void SetLastBet()
        {
            // Needs a current spin response; if Current is null, reading Bet throws a
            // NullReferenceException.
            _betManagerProvider.BetManager.SetFeatureValue(_responseProvider.Current.Bet.Value);
            SendBetChangedEvent();
        }

        private void SendBetChangedEvent()
        {
            // Reads FeatureValue and TotalFeatureValue after the setter calls in the public
            // methods, so the bet manager must be updated first for the message to carry the new
            // values.
            _eventAggregator.SendMessage(new BetChanged(_betManagerProvider.BetManager.FeatureValue, _betManagerProvider.BetManager.TotalFeatureValue));
        }
    }
}
