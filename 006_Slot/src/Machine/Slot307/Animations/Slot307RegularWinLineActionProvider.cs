/*
 * Supplies the REGULARSPIN win-line action. Each GetAction call reads the current spin response
 * and builds a Slot307RegularSpinLineAction from it, together with the engine, the line model and
 * renderer, and the regular-spin config. It also passes the win sound, the wild, bonus and scatter
 * icon ids from the slot params, and the feature bet id held by the feature manager.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.SlotCommon.SlotParams;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components.FeatureBet;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot307.Animations
{
    internal class Slot307RegularWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly FeatureBetFeatureManager _featureManager;
        private readonly IGameConfig _gameConfig;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly SlotParamsFacade _paramsFacade;
        private readonly IReelEngine _reelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IReelSoundModel _soundModel;

        /// <summary>
        /// Matches REGULARSPIN, the value Slot307RegularSpinStopWorker passes to its factory when
        /// neither free spins nor autospins are on.
        /// </summary>
        public WinLineActionType ActionType => WinLineActionType.REGULARSPIN;

        public Slot307RegularWinLineActionProvider(IReelEngine reelEngine,
                                                 IResponseProvider<SpinResponse> responseProvider,
                                                 ILineModelProvider lineModelProvider,
                                                 IReelsLinesObject lineRenderer,
                                                 IGameConfig gameConfig,
                                                 SlotParamsFacade paramsFacade,
                                                 IReelSoundModel soundModel,
                                                 FeatureBetFeatureManager featureManager)
        {
            _reelEngine = reelEngine;
            _responseProvider = responseProvider;
            _lineModelProvider = lineModelProvider;
            _lineRenderer = lineRenderer;
            _gameConfig = gameConfig;
            _paramsFacade = paramsFacade;
            _soundModel = soundModel;
            _featureManager = featureManager;
        }

        public AbstractIntervalAction GetAction()
        {
            // The response is read once, so ViewReels and WinLines come from the same spin. A new
            // action is built on each call.
            var response = _responseProvider.Current;
            // FeatureBetId sets the limit on which reels' jackpot icons are animated, and
            // "repeated" is passed to the base as the animation name. The wild, bonus and scatter
            // id collections are turned into lists with ToListOrSelf.
            return new Slot307RegularSpinLineAction(_reelEngine,
                                                  _featureManager.FeatureBetId,
                                                  response.ViewReels,
                                                  response.WinLines,
                                                  _lineModelProvider.LineModel,
                                                  _lineRenderer,
                                                  _gameConfig.RegularSpinConfig,
                                                  "repeated",
                                                  _paramsFacade.WildIconIds.ToListOrSelf(),
                                                  _paramsFacade.BonusIconIds.ToListOrSelf(),
                                                  _paramsFacade.ScatterIconIds.ToListOrSelf(),
                                                  _soundModel.GetWinSound());
        }
    }
}
