/*
 * Supplies the win-line animation for free spins on one Slot278 engine. Each GetAction call builds
 * a new FreeSpinLineAction from the current spin response's win lines, the current line model, the
 * line renderer, the FreeSpinConfig of this engine's game config, and the win sound. The response
 * and line model are read at call time, not at construction, so the round's spin response must be
 * in place before GetAction runs.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Monosyne;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot278.Animations
{
    /// <summary>
    /// ActionType reports FreeSpins, which ties this provider to that kind of win-line action.
    /// </summary>
    public class Slot278FreeSpinWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IReelEngine _reelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly IReelSoundModel _soundModel;
        /// <summary>
        /// Selects which GameConfigs entry supplies FreeSpinConfig, so it must name an existing
        /// entry there.
        /// </summary>
        private readonly int _engineIndex;
        public WinLineActionType ActionType => WinLineActionType.FreeSpins;

        public Slot278FreeSpinWinLineActionProvider(
            IReelEngine reelEngine,
            IResponseProvider<SpinResponse> responseProvider,
            ILineModelProvider lineModelProvider,
            IReelsLinesObject lineRenderer,
            IMultiGameConfig multiGameConfig,
            IReelSoundModel soundModel,
            int engineIndex)
        {
            _reelEngine = reelEngine;
            _responseProvider = responseProvider;
            _lineModelProvider = lineModelProvider;
            _lineRenderer = lineRenderer;
            _multiGameConfig = multiGameConfig;
            _soundModel = soundModel;
            _engineIndex = engineIndex;
        }

        /// <summary>
        /// Nothing is cached: every call builds a separate action over whatever the providers hold
        /// at that moment.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            return new FreeSpinLineAction(
                _reelEngine,
                _responseProvider.Current.WinLines,
                _lineModelProvider.LineModel,
                _lineRenderer,
                _multiGameConfig.GameConfigs[_engineIndex].FreeSpinConfig,
                _soundModel.GetWinSound());
        }
    }
}
