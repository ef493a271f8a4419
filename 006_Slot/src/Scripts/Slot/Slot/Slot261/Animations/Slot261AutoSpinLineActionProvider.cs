/*
 * Supplies the win-line animation for autospins by building an AutoSpinLineAction. The action gets
 * the current spin response's win lines, the line model, the line renderer, the free-spin timing
 * config and the win sound. The collaborators are captured once in the constructor. The response
 * and the line model are read again on every GetAction call.
 */
using TelmeRia.Core;
using Monosyne.Actions.Interval;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;

namespace TelmeRia.Slot.Slot.Slot261.Animations
{
    public class Slot261AutoSpinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IReelEngine _reelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly IGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;
        
        public Slot261AutoSpinLineActionProvider(IReelEngine reelEngine, IResponseProvider<SpinResponse> responseProvider, ILineModelProvider lineModelProvider,
            IReelsLinesObject lineRenderer, IGameConfig gameConfig, IReelSoundModel soundModel)
        {
            _reelEngine = reelEngine;
            _responseProvider = responseProvider;
            _lineModelProvider = lineModelProvider;
            _lineRenderer = lineRenderer;
            _gameConfig = gameConfig;
            _soundModel = soundModel;
        }

        /// <summary>
        /// Matches the Autospin value that the spin-to-idle transition passes to the win-line
        /// factory while autospins are on.
        /// </summary>
        public WinLineActionType ActionType => WinLineActionType.Autospin;

        public AbstractIntervalAction GetAction()
        {
            // Timing comes from FreeSpinConfig, not RegularSpinConfig. Current must already hold
            // the response of the spin whose lines are being shown.
            return new AutoSpinLineAction(_reelEngine, _responseProvider.Current.WinLines, 
                _lineModelProvider.LineModel, _lineRenderer, _gameConfig.FreeSpinConfig, _soundModel.GetWinSound());
        }
    }
}
