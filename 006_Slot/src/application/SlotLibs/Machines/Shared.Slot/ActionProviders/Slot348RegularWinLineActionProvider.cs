/*
 * Builds the regular win-line action for engine 0. GetAction creates a
 * Slot348RegularSpinLineAction from the current response's win lines, engine 0's line model and
 * renderer, and the regular spin config. It also passes the "repeated" mode string, the wild,
 * bonus and scatter icon id lists, the win sound and the overlapping-icons controller. The reels
 * that wins are drawn over come from GetOriginalViewReels, which chooses between the live response
 * and Slot348ResponseCache.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Shared.Slot.SlotCommon.SlotParams;
using TelmeRia.Slot.Slot.Slot348.ResponseCache;
using TelmeRia.Slot.Slot.Slot348.SpinLineAction;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot348.ActionProviders
{
    public class Slot348RegularWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly ReelEngineOverlappingIconsController _controller;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IMultiEngineReelsLinesObject _linesRenderObject;
        private readonly Slot348ResponseCache _responseCache;
        private readonly IMultiEngineSlotParams _slotParams;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly SlotParamsFacade _paramsFacade;
        private readonly IReelSoundModel _soundModel;
        private readonly IGameConfig _gameConfig;

        public WinLineActionType ActionType => WinLineActionType.Regular;

        public Slot348RegularWinLineActionProvider(IMultiReelEngine multiReelEngine,
            IResponseProvider<SpinResponse> responseProvider, IMultiEngineSlotParams slotParams,
            IMultiEngineReelsLinesObject linesRenderObject, IGameConfig gameConfig, SlotParamsFacade paramsFacade,
            IReelSoundModel soundModel, ReelEngineOverlappingIconsController controller, Slot348ResponseCache responseCache)
        {
            _multiReelEngine = multiReelEngine;
            _responseProvider = responseProvider;
            _slotParams = slotParams;
            _linesRenderObject = linesRenderObject;
            _gameConfig = gameConfig;
            _paramsFacade = paramsFacade;
            _soundModel = soundModel;
            
            _controller = controller;
            _responseCache = responseCache;
        }

        public AbstractIntervalAction GetAction()
        {
            // Win lines are taken from this snapshot. GetOriginalViewReels reads Current again on
            // its own.
            var currentResponse = _responseProvider.Current;

            var action = new Slot348RegularSpinLineAction(
                _multiReelEngine.ReelEngines[0],
                GetOriginalViewReels(),
                currentResponse.WinLines, _slotParams.MultiLineModels[0],
                _linesRenderObject.MultiLinesRenderObjects[0],
                _gameConfig.RegularSpinConfig,
                "repeated",
                _paramsFacade.WildIconIds.ToListOrSelf(),
                _paramsFacade.BonusIconIds.ToListOrSelf(),
                _paramsFacade.ScatterIconIds.ToListOrSelf(),
                _soundModel.GetWinSound(),
                _controller
            );
            return action;
        }

        /// <summary>
        /// If the current response has no dynamic icons, its own ViewReels are returned. If it has
        /// any, the ViewReels stored in Slot348ResponseCache are returned instead, and lines are
        /// drawn over those rather than over the response's reels.
        /// </summary>
        private List<List<int>> GetOriginalViewReels()
        {
            // Example: a response whose GetDynamicIcons() has zero entries takes this branch; a
            // response with even one dynamic icon falls through to the cache.
            if (_responseProvider.Current.GetDynamicIcons().Count == 0)
            {
                return _responseProvider.Current.ViewReels;
            }

            // Nothing here fills the cache, so it must already hold this spin's view reels when
            // GetAction runs with dynamic icons present.
            return _responseCache.ViewReels;
        }
    }
}
