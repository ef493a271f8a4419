/*
 * Provides the scatter win animation for one Slot278 engine. Each GetAction call builds a new
 * Slot278ScatterLineAction from the current response's view reels and win lines, the current line
 * model and the line renderer. It also passes the RegularSpinConfig of this engine's game config,
 * the 'repeated' animation name, the win and start-spin sounds, and the scatter icon ids given at
 * construction. Response data is read per call, so the spin response must be set before GetAction
 * runs. The free-spin provider uses FreeSpinConfig instead.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot278.Animations
{
    public class Slot278ScatterWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IReelEngine _reelEngine;
        /// <summary>
        /// The scatter icon ids are held by reference as given, not copied, and the same list is
        /// handed to every action this provider builds.
        /// </summary>
        private readonly IList<int> _scatterIcons;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly int _engineIndex;
        public WinLineActionType ActionType => WinLineActionType.Scatters;

        /// <summary>
        /// In this constructor reelEngine comes after soundModel, unlike the free-spin provider,
        /// where it comes first.
        /// </summary>
        public Slot278ScatterWinLineActionProvider(
            IResponseProvider<SpinResponse> responseProvider,
            ILineModelProvider lineModelProvider,
            IReelsLinesObject lineRenderer,
            IMultiGameConfig multiGameConfig,
            IReelSoundModel soundModel,
            IReelEngine reelEngine,
            IList<int> scatterIcons,
            int engineIndex)
        {
            _reelEngine = reelEngine;
            _scatterIcons = scatterIcons;
            _engineIndex = engineIndex;
            _multiGameConfig = multiGameConfig;
            _responseProvider = responseProvider;
            _lineModelProvider = lineModelProvider;
            _lineRenderer = lineRenderer;
            _soundModel = soundModel;
        }

        /// <summary>
        /// 'repeated' is passed as the animation argument of ScatterLineAction, and the start-spin
        /// sound goes in as its spinSound argument.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            return new Slot278ScatterLineAction(
                _reelEngine,
                _responseProvider.Current.ViewReels,
                _responseProvider.Current.WinLines,
                _lineModelProvider.LineModel,
                _lineRenderer,
                _multiGameConfig.GameConfigs[_engineIndex].RegularSpinConfig,
                "repeated",
                _soundModel.GetWinSound(),
                _soundModel.GetStartSpinSound(),
                _scatterIcons);
        }
    }
}
