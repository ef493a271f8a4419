/*
 * Puts every top panel field back to its starting value. These are the configured default spin and
 * wilds counters, the current mode's default multiplier, the bet manager's total feature value as
 * the bet, and an empty prize. The mode id is read from the current spin response, so this must
 * run after the mode has been written there.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.FreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Scatter;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins.Workers
{
    public class Slot277ResetTopPanelWorker : IWorker
    {
        private const int EmptyPrizeValue = 0;

        private readonly IBetManagerProvider _betManagerProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot277FreeSpinsTopPanelScreen _topPanelScreen;
        private readonly Slot277FreeSpinsConfig _freeSpinsConfig;
        private readonly Slot277ScatterGameConfig _scatterGameConfig;

        public Slot277ResetTopPanelWorker(
            Slot277FreeSpinsTopPanelScreen topPanelScreen,
            Slot277FreeSpinsConfig freeSpinsConfig,
            Slot277ScatterGameConfig scatterGameConfig,
            IBetManagerProvider betManagerProvider, IResponseProvider<SpinResponse> responseProvider)
        {
            _topPanelScreen = topPanelScreen;
            _freeSpinsConfig = freeSpinsConfig;
            _scatterGameConfig = scatterGameConfig;
            _betManagerProvider = betManagerProvider;
            _responseProvider = responseProvider;
        }


        public Task DoWorkAsync(CancellationToken token)
        {
            ResetTopPanel();

            return Task.CompletedTask;
        }

        public void ResetTopPanel()
        {
            // The fields are set in this order, so if the mode lookup for the multiplier throws,
            // the two counters are already reset while the multiplier, bet and prize keep their
            // old text.
            _topPanelScreen.SetFreeSpinsCounter(_freeSpinsConfig.DefaultFreeSpinCounterValue);
            _topPanelScreen.SetWildsCounter(_freeSpinsConfig.DefaultWildsCounterValue);
            _topPanelScreen.SetFreeSpinsMultiplier(GetDefaultMultiplier());
            _topPanelScreen.SetBetValue(_betManagerProvider.BetManager.TotalFeatureValue);
            // A prize of 0 makes the screen clear the win field.
            _topPanelScreen.SetFreeSpinPrize(EmptyPrizeValue);
        }
        /// <summary>
        /// Uses the same lookup as the data provider, and First throws when no configured type
        /// matches the response's mode id.
        /// </summary>
        private double GetDefaultMultiplier()
        {
            var type = _freeSpinsConfig.FreeSpinsTypes
                .First(i => i.FreeSpinsType == _responseProvider.Current.freeSpinModeId);
            return type.DefaultFreeSpinsMultiplier;
        }
    }
}
