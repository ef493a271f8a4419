/*
 * Connects average-bet and last-bet values to the game's bet display. SetAverageBet writes the
 * provider's average bet straight to the spin-stop footer as the total bet. SetLastBet copies the
 * bet from the current spin response into the bet manager's feature value, then announces the
 * change through the event aggregator.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Footer;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot339.Progress.AverageBet.Controller
{
    public class Slot339AverageBetController : IAverageBetController
    {
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly IAverageBetDataProvider _averageBetDataProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISpinStopFooter _footer;

        public Slot339AverageBetController(
            IAverageBetDataProvider averageBetDataProvider,
            ISpinStopFooter footer,
            IBetManagerProvider betManagerProvider,
            IResponseProvider<SpinResponse> responseProvider,
            IEventAggregator eventAggregator)
        {
            _averageBetDataProvider = averageBetDataProvider;
            _footer = footer;
            _betManagerProvider = betManagerProvider;
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
        }

        public void SetAverageBet()
        {
            // If the average carries a fraction, the long cast drops it before the footer shows
            // it.
            _footer.SetTotalBet((long)_averageBetDataProvider.GetAverageBet());
        }

        public void SetLastBet()
        {
            // This must run before the message is built, because BetChanged reads FeatureValue and
            // TotalFeatureValue back from the bet manager; swapping the two steps would publish
            // the previous bet.
            _betManagerProvider.BetManager.SetFeatureValue(_responseProvider.Current.Bet.Value);

            // Listeners receive both values exactly as the bet manager holds them after the
            // update, tagged as coming from game logic.
            _eventAggregator.SendMessage<BetChanged>(
                new BetChanged(
                    _betManagerProvider.BetManager.FeatureValue,
                    _betManagerProvider.BetManager.TotalFeatureValue, BetUpdateSource.GameLogic, false),
                null);
        }
    }
}
