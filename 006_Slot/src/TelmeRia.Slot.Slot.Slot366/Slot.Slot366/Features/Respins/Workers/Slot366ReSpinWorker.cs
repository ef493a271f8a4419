/*
 * Handles each single respin. It runs the default respin processor as a non-start call. Then, in a
 * double-grid mode, it marks the game field where the mega jackpot was won, if jackpot info is
 * present.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot366.Configs;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.GameField;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Processor;
using TelmeRia.Slot.Slot.Slot366.Model.Spin;
using TelmeRia.Slot.Slot.Slot366.Model.StartGame;
using Monosyne;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Workers
{
    public class Slot366ReSpinWorker : IWorker
    {
        private readonly Slot366ReSpinProcessorsAggregator _processorsAggregator;
        private readonly ISlot366RespinsInfoProvider _reSpinsInfoProvider;
        private readonly IResponseProvider<Slot366MaasStartGameModel> _startGameResponseProvider;
        private readonly IResponseProvider<Slot366MaasSpinModel> _spinResponseProvider;
        private readonly Slot366GameFieldController _gameFieldController;
        private readonly Slot366GameFieldsConfig _gameFieldsConfig;
        
        public Slot366ReSpinWorker(Slot366ReSpinProcessorsAggregator processorsAggregator, ISlot366RespinsInfoProvider reSpinsInfoProvider,IResponseProvider<Slot366MaasStartGameModel> startGameResponseProvider,IResponseProvider<Slot366MaasSpinModel> spinResponseProvider,Slot366GameFieldController gameFieldController, Slot366GameFieldsConfig gameFieldsConfig)
        {
            _processorsAggregator = processorsAggregator;
            _reSpinsInfoProvider = reSpinsInfoProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _spinResponseProvider = spinResponseProvider;
            _gameFieldController = gameFieldController;
            _gameFieldsConfig = gameFieldsConfig;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Mode is captured before processing, and the double-grid lookup below uses this value
            // rather than a fresh read.
            var reSpinMode = _reSpinsInfoProvider.GetCurrentMode().Mode;
            await _processorsAggregator.GetProcessor(string.Empty).ProcessAsync(false,token);

            // First throws if the captured mode has no entry in RespinModes.
            var mode = _reSpinsInfoProvider.RespinModes.First(x => x.Mode == reSpinMode);
            if (mode.IsDoubleGridMode)
            {
                // The start-game response's jackpot info is used only when there is no spin
                // response at all. A spin response with null SocialJackpotInfo therefore shows
                // nothing.
                var socialJackpotData = _spinResponseProvider.Current != null
                    ? _spinResponseProvider.Current.SocialJackpotInfo
                    : _startGameResponseProvider.Current.SocialJackpotInfo;
                if (socialJackpotData != null)
                {
                    // GameFieldId is translated through GameFieldMap before it reaches the
                    // controller.
                    _gameFieldController.ShowMegaJackpotWon( _gameFieldsConfig.GameFieldMap[socialJackpotData.GameFieldId]);
                }
            }
        }
    }
}
