/*
 * Supplies the win-line animation for ordinary spins by reusing Slot236RegularSpinLineAction. Each
 * GetAction call reads the current spin response and hands the action its view reels and win
 * lines. It also passes the line model and renderer, the regular-spin timing config, and the wild,
 * bonus and scatter icon id lists from the params facade. The win sound and the overlapping-icons
 * controller go in as well. Nothing is cached between calls, so the action reflects whichever
 * response is current when it is built.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Shared.Slot.SlotCommon.SlotParams;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Slot.Slot236.Animations;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot261.Animations
{
    public class Slot261RegularWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IReelEngine _reelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly IGameConfig _gameConfig;
        private readonly ReelEngineOverlappingIconsController _overlappingIconsController;
        private readonly SlotParamsFacade _paramsFacade;
        private readonly IReelSoundModel _soundModel;

        /// <summary>
        /// Matches the RegularSpin value that the spin-to-idle transition requests while autospins
        /// are off.
        /// </summary>
        public WinLineActionType ActionType => WinLineActionType.RegularSpin;

        public Slot261RegularWinLineActionProvider(IReelEngine reelEngine, IResponseProvider<SpinResponse> responseProvider, 
            ILineModelProvider lineModelProvider, IReelsLinesObject lineRenderer, IGameConfig gameConfig,
            ReelEngineOverlappingIconsController overlappingIconsController, SlotParamsFacade paramsFacade, IReelSoundModel soundModel)
        {
            _reelEngine = reelEngine;
            _responseProvider = responseProvider;
            _lineModelProvider = lineModelProvider;
            _lineRenderer = lineRenderer;
            _gameConfig = gameConfig;
            _overlappingIconsController = overlappingIconsController;
            _paramsFacade = paramsFacade;
            _soundModel = soundModel;
        }

        public AbstractIntervalAction GetAction()
        {
            // Read once, so the view reels and win lines passed below come from the same response
            // object.
            SpinResponse response = _responseProvider.Current;
            // The literal "repeated" is passed through unchanged. Each icon id collection goes
            // through ToListOrSelf so the action receives list forms of the facade's ids.
            return new Slot236RegularSpinLineAction(_reelEngine, response.ViewReels, 
                response.WinLines, _lineModelProvider.LineModel, _lineRenderer, 
                _gameConfig.RegularSpinConfig, "repeated",
                _paramsFacade.WildIconIds.ToListOrSelf(), 
                _paramsFacade.BonusIconIds.ToListOrSelf(), 
                _paramsFacade.ScatterIconIds.ToListOrSelf(), 
                _soundModel.GetWinSound(), 
                _overlappingIconsController);
        }
    }
}
