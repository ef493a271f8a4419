/*
 * Provides the action for WinLineActionType.Scatter. On each call it takes the current spin
 * response and the active engine index, then builds a ScatterNoWinLineAction for that engine's
 * reels, line model and line renderer. It also passes the regular spin config, the "repeated"
 * animation, the win sound, the start-spin sound and the scatter icon ids from the params facade,
 * so which icons count as scatters comes from the slot params. Its construction matches the
 * NoWinLines provider in this namespace; only the registered action type differs.
 */
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.SlotParams;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot366.ActionProviders.WinLines
{
    public class Slot366ScatterWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineSlotParams _slotParams;
        private readonly IMultiEngineReelsLinesObject _linesRenderObject;
        private readonly SlotParamsFacade _paramsFacade;
        private readonly IGameConfig _gameConfig;

        public Slot366ScatterWinLineActionProvider(
            IResponseProvider<SpinResponse> spinResponseProvider, 
            IReelSoundModel soundModel, 
            IMultiReelEngine multiReelEngine, 
            IMultiEngineSlotParams slotParams, 
            IMultiEngineReelsLinesObject linesRenderObject, 
            SlotParamsFacade paramsFacade,
            IGameConfig gameConfig
            )
        {
            _spinResponseProvider = spinResponseProvider;
            _soundModel = soundModel;
            _multiReelEngine = multiReelEngine;
            _slotParams = slotParams;
            _linesRenderObject = linesRenderObject;
            _paramsFacade = paramsFacade;
            _gameConfig = gameConfig;
        }

        public WinLineActionType ActionType => WinLineActionType.Scatter;

        /// <summary>
        /// Nothing is cached, so the action reflects whatever response and active engine are
        /// current when it is called.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            // The same index selects the engine, the line model and the render object, keeping all
            // three on one grid.
            var engineIndex = _multiReelEngine.GetActiveEngineIndex();
            var response = _spinResponseProvider.Current;
            
            return new ScatterNoWinLineAction(
                _multiReelEngine.ReelEngines[engineIndex],
                response.ViewReels,
                _spinResponseProvider.Current.WinLines,
                _slotParams.MultiLineModels[engineIndex],
                _linesRenderObject.MultiLinesRenderObjects[engineIndex],
                _gameConfig.RegularSpinConfig,
                "repeated",
                _soundModel.GetWinSound(),
                _soundModel.GetStartSpinSound(),
                _paramsFacade.ScatterIconIds.ToListOrSelf()
            );
        }
    }
}
