/*
 * Switches the bet display between the average bet and the last bet played. SetAverageBet writes a
 * footer total from the average bet and the feature bet value, while SetLastBet restores the
 * feature bet from the current response and announces it. Both then push a value to the jackpot
 * bet controller, so jackpot amounts follow the shown bet.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Footer;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot307.AverageBet
{
    internal class Slot307AverageBetController : IAverageBetController
    {
        private readonly FeatureBetFeatureManager _betManager;
        private readonly IAverageBetDataProvider _dataProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISpinStopFooter _footer;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot307JackpotBetController _jackpotBetController;

        public Slot307AverageBetController(FeatureBetFeatureManager betManager,
                                           ISpinStopFooter footer,
                                           IAverageBetDataProvider dataProvider,
                                           IEventAggregator eventAggregator,
                                           IResponseProvider<SpinResponse> responseProvider,
                                           Slot307JackpotBetController jackpotBetController)
        {
            _betManager = betManager;
            _footer = footer;
            _dataProvider = dataProvider;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _jackpotBetController = jackpotBetController;
        }

        private void SendBetChangedEvent()
        {
            _eventAggregator.SendMessageAsync(new BetChanged(_betManager.FeatureValue, _betManager.TotalFeatureValue, BetUpdateSource.AVERAGE_BET));
        }

        public void SetAverageBet()
        {
            // The cast truncates the average bet, so 12.9 becomes 12. The footer shows that value
            // times FeatureBetValue, while the jackpot displays receive the truncated value alone.
            var betValue = (long)_dataProvider.GetAverageBet();
            _footer.SetTotalBet(betValue * _betManager.FeatureBetValue);
            _jackpotBetController.SetValue(betValue);
        }

        public void SetLastBet()
        {
            // The feature id is restored from the last spin's bet first, so both the BetChanged
            // message and the jackpot update read the restored FeatureValue.
            _betManager.SetFeatureId(_responseProvider.Current.Bet.Id);
            SendBetChangedEvent();
            _jackpotBetController.SetValue(_betManager.FeatureValue);
        }
    }
}
