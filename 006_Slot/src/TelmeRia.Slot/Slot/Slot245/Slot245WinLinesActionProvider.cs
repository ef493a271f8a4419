/*
 * Builds, on each request, a line action that plays the current spin response's win lines on one
 * fixed reel engine of the multi-engine setup. The engine index given to the constructor selects
 * both the reel engine and the game config whose free-spin settings drive the action, so it must
 * be valid for both collections. The response, line model and win sound are read when GetAction is
 * called, not at construction.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot245
{
    /// <summary>
    /// The win lines of the spin that begins slot 245's re-spins, on the regular engine, played once (as the free
    /// spins' lines, with the free spins sounds) before the switch to the re-spins.
    /// </summary>
    public class Slot245WinLinesActionProvider : ISlotActionProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Used as an index into both ReelEngines and GameConfigs.
        /// </summary>
        private readonly int _engineIndex;

        public Slot245WinLinesActionProvider(
            IResponseProvider<SpinResponse> responseProvider,
            IMultiReelEngine multiReelEngine,
            ILineModelProvider lineModelProvider,
            IReelsLinesObject lineRenderer,
            IMultiGameConfig multiGameConfig,
            IReelSoundModel soundModel,
            IEventAggregator eventAggregator,
            int engineIndex)
        {
            _responseProvider = responseProvider;
            _multiReelEngine = multiReelEngine;
            _lineModelProvider = lineModelProvider;
            _lineRenderer = lineRenderer;
            _multiGameConfig = multiGameConfig;
            _soundModel = soundModel;
            _eventAggregator = eventAggregator;
            _engineIndex = engineIndex;
        }

        public AbstractIntervalAction GetAction()
        {
            // A new action is built on every call from the current win lines and the chosen
            // engine's free-spin config, with a freshly fetched win sound.
            return new FreeSpinLineAction(
                _multiReelEngine.ReelEngines[_engineIndex],
                _responseProvider.Current.WinLines,
                _lineModelProvider.LineModel,
                _lineRenderer,
                _multiGameConfig.GameConfigs[_engineIndex].FreeSpinConfig,
                _soundModel.GetWinSound());
        }
    }
}
