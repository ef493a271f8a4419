/*
 * Shows an averaged total bet in the footer and later restores the bet used by the current spin
 * response. SetAverageBet only changes the footer's total. SetLastBet selects the bet by its id on
 * the feature manager and then broadcasts a BetChanged message, so listeners receive the restored
 * values.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Footer;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot278.AverageBet
{
    public class Slot278AverageBetController : IAverageBetController
    {
        private readonly GameFeatureManager _betManager;
        private readonly ISpinStopFooter _footer;
        private readonly IAverageBetDataProvider _dataProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot278AverageBetController(GameFeatureManager betManager,
                                           ISpinStopFooter footer,
                                           IAverageBetDataProvider dataProvider,
                                           IEventAggregator eventAggregator,
                                           IResponseProvider<SpinResponse> responseProvider)
        {
            _betManager = betManager;
            _footer = footer;
            _dataProvider = dataProvider;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
        }

        public void SetAverageBet()
        {
            _footer.SetTotalBet((long)_dataProvider.GetAverageBet());
        }

        public void SetLastBet()
        {
            _betManager.SetFeatureId(_responseProvider.Current.Bet.Id);
            // The message is sent only after the id is set, so it carries the manager's updated
            // FeatureValue and TotalFeatureValue rather than the values from before the restore.
            SendBetChangedEvent();
        }

        private void SendBetChangedEvent()
        {
            _eventAggregator.SendMessage(new BetChanged(_betManager.FeatureValue, _betManager.TotalFeatureValue));
        }
    }
}
