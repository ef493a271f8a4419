/*
 * Restores the base presentation when respins end. The frame returns to regular mode, and the
 * progress panel shows the current progress and switches to base-game or free-spin mode. The bet
 * is then reset to the response's bet by sending a zero average bet and a bet change. All of this
 * runs synchronously, and a finished task is returned.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Slot.Slot287.Config;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;
using TelmeRia.Slot.Slot.Slot287.Progress;
using TelmeRia.Slot.Slot.Slot382.Events;
using Slots.Common;
using BetEvents = TelmeRia.Slot.Events.BetEvents;

namespace TelmeRia.Slot.Slot.Slot382.Workers
{
    internal class Slot382ReSpinEndFrameWorker : IWorker
    {
        /// <summary>
        /// Evaluated on every access and reads the current response each time.
        /// </summary>
        private int CurrentProgress =>
            _spinResponse.Current.GetProgressValue(_commonConfig.GlobalProgressId);

        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly Slot287ProgressPanelController _progressPanel;
        private readonly Slot287CommonConfig _commonConfig;
        private readonly Slot287FrameController _frame;
        private readonly IEventAggregator _eventAggregator;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly Slot287CommonConfig _config;

        public Slot382ReSpinEndFrameWorker(
            IResponseProvider<SpinResponse> spinResponse,
            Slot287FrameController frame,
            Slot287CommonConfig commonConfig,
            Slot287ProgressPanelController progressPanel,
            IEventAggregator eventAggregator,
            IBetManagerProvider betManagerProvider,
            Slot287CommonConfig config)
        {
            _progressPanel = progressPanel;
            _eventAggregator = eventAggregator;
            _betManagerProvider = betManagerProvider;
            _config = config;
            _spinResponse = spinResponse;
            _commonConfig = commonConfig;
            _frame = frame;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _frame.SetRegularMode();

            // A full bar is shown as empty: with ProgressMaxSize 10, progress 10 displays 0 while
            // 7 displays 7.
            var progress = CurrentProgress == _commonConfig.ProgressMaxSize ? 0 : CurrentProgress;

            _progressPanel.SetProgress(progress);

            // A TotalFreeSpins of zero selects base-game mode; any other value selects free-spin
            // mode.
            if (_spinResponse.Current.TotalFreeSpins == 0)
            {
                _progressPanel.SetBaseGameMode();
            }
            else
            {
                _progressPanel.SetFreeSpinsMode();
            }

            ResetBet();

            return Task.CompletedTask;
        }

        private void ResetBet()
        {
            _eventAggregator.SendMessageAsync(new Slot382AverageBetUpdateEvent(0));
            // Sets the feature value to the current response's bet before the change message, so
            // the message carries the updated FeatureValue and TotalFeatureValue.
            _betManagerProvider.BetManager.SetFeatureValue(_spinResponse.Current.Bet.Value);
            _eventAggregator.SendMessage(new BetEvents.BetChanged(
                _betManagerProvider.BetManager.FeatureValue,
                _betManagerProvider.BetManager.TotalFeatureValue,
                BetUpdateSource.PlayerDirectly));
        }
    }
}
