/*
 * Provides the win-line action for the RegularSpin action type. Each GetAction call reads the
 * current spin response, and for that response it builds a regular-spin no-win line action. That
 * action uses the current line model, the regular spin config, the "repeated" animation, the
 * start-spin sound and the wild, bonus and scatter icon ids from the slot parameters.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.SlotCommon.SlotParams;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot308.Animations
{
    public class Slot308ScatterWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {   
        private readonly IReelEngine _engine;
        private readonly IGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly SlotParamsFacade _paramsFacade;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        /// <summary>
        /// Callers select this provider by this type, whatever the class name says.
        /// </summary>
        public WinLineActionType ActionType => WinLineActionType.RegularSpin;

        public Slot308ScatterWinLineActionProvider(
            IReelEngine engine,
            IResponseProvider<SpinResponse> responseProvider,
            ILineModelProvider lineModelProvider,
            IReelsLinesObject lineRenderer,
            IGameConfig gameConfig, 
            SlotParamsFacade paramsFacade,
            IReelSoundModel soundModel)
            
        {
            _engine = engine;
            _soundModel = soundModel;
            _gameConfig = gameConfig;
            _paramsFacade = paramsFacade;
            _lineRenderer = lineRenderer;
            _responseProvider = responseProvider;
            _lineModelProvider = lineModelProvider;
        }

        public AbstractIntervalAction GetAction()
        {
            // The response is read when the action is requested, so this must be called after the
            // spin's response has arrived.
            SpinResponse response = _responseProvider.Current;

            // ToList gives the action its own lists of icon ids, and excludeIndexes keeps its null
            // default.
            return new Slot308RegularSpinNoWinLineAction(_engine,
                response.ViewReels,
                response.WinLines,
                _lineModelProvider.LineModel,
                _lineRenderer,
                _gameConfig.RegularSpinConfig,
                "repeated",
                _paramsFacade.WildIconIds.ToList(),
                _paramsFacade.BonusIconIds.ToList(),
                _paramsFacade.ScatterIconIds.ToList(),
                _soundModel.GetStartSpinSound()
            );
        }
    }
}
