/*
 * Runs the win-line presentation when a free spin stops. On each call it builds an
 * AutoSpinLineAction from the current spin response's win lines, the line model, the line
 * renderer, the free-spin config and the win sound. It then hands that action to the frame pulse
 * to run under the caller's cancellation token. No state is kept between calls beyond the injected
 * services.
 */
using TelmeRia.Core;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot307.Animations
{
    public class Slot307FreeSpinStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly IGameConfig _gameConfig;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly IReelEngine _reelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IReelSoundModel _soundModel;

        /// <summary>
        /// All seven dependencies are stored as given, and none is checked for null here.
        /// </summary>
        public Slot307FreeSpinStopWorker(IFramePulse framePulse,
                                       IReelEngine reelEngine,
                                       IResponseProvider<SpinResponse> responseProvider,
                                       ILineModelProvider lineModelProvider,
                                       IReelsLinesObject lineRenderer,
                                       IGameConfig gameConfig,
                                       IReelSoundModel soundModel)
        {
            _framePulse = framePulse;
            _reelEngine = reelEngine;
            _responseProvider = responseProvider;
            _lineModelProvider = lineModelProvider;
            _lineRenderer = lineRenderer;
            _gameConfig = gameConfig;
            _soundModel = soundModel;
        }

        /// <summary>
        /// A new action is built on every call, so the win lines come from whatever response is
        /// current at that moment. The returned task is the one produced by StartActionSafeAsync
        /// for this action and token.
        /// </summary>
        public Task DoWorkAsync(CancellationToken token)
        {
            var action = new AutoSpinLineAction(_reelEngine,
                                                _responseProvider.Current.WinLines,
                                                _lineModelProvider.LineModel,
                                                _lineRenderer,
                                                _gameConfig.FreeSpinConfig,
                                                _soundModel.GetWinSound());
            return _framePulse.StartActionSafeAsync(action, token);
        }
    }
}
