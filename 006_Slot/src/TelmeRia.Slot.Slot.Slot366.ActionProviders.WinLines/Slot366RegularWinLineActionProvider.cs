/*
 * Provides the action for WinLineActionType.RegularWin and chooses between two line presentations
 * by slot state. During free spins or auto spins it builds an AutoSpinNoWinLineAction. Otherwise
 * it builds Slot366RegularSpinNoWinLineAction with wild, bonus and scatter icon ids, so lines with
 * wilds get their icon sound. Both branches read the current spin response and pick the engine,
 * line model and renderer with the active engine index. The state is checked on every GetAction
 * call, so one provider switches presentation as the game enters or leaves free or auto spins.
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
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot366.ActionProviders.WinLines
{
    public class Slot366RegularWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineSlotParams _slotParams;
        private readonly IMultiEngineReelsLinesObject _linesRenderObject;
        private readonly SlotParamsFacade _paramsFacade;
        private readonly IGameConfig _gameConfig;
        /// <summary>
        /// Read on every GetAction call; its IsFreespins and IsAutospins flags decide which action
        /// is built.
        /// </summary>
        private readonly ISlotStateProvider _slotState;
        
        public WinLineActionType ActionType => WinLineActionType.RegularWin;

        public Slot366RegularWinLineActionProvider(
            IResponseProvider<SpinResponse> spinResponseProvider,
            IReelSoundModel soundModel,
            IMultiReelEngine multiReelEngine,
            IMultiEngineSlotParams slotParams,
            IMultiEngineReelsLinesObject linesRenderObject,
            SlotParamsFacade paramsFacade,
            IGameConfig gameConfig,
            ISlotStateProvider slotState)
        {
            _spinResponseProvider = spinResponseProvider;
            _soundModel = soundModel;
            _multiReelEngine = multiReelEngine;
            _slotParams = slotParams;
            _linesRenderObject = linesRenderObject;
            _paramsFacade = paramsFacade;
            _gameConfig = gameConfig;
            _slotState = slotState;
        }

        public AbstractIntervalAction GetAction()
        {
            // Either flag selects the auto-spin presentation; only when both are false is the
            // regular one, with wild sounds, built.
            return _slotState.IsFreespins || _slotState.IsAutospins 
                ? CreateAutoSpinsNoWinLineAnimation(_spinResponseProvider.Current) 
                : CreateRegularNoWinLineAnimation(_spinResponseProvider.Current);
        }

        private AbstractIntervalAction CreateRegularNoWinLineAnimation(SpinResponse response)
        {
            var engineIndex = _multiReelEngine.GetActiveEngineIndex();
            // The regular branch passes wild, bonus and scatter ids plus the win sound, and leaves
            // excludeIndexes at its null default.
            return new Slot366RegularSpinNoWinLineAction(_multiReelEngine.ReelEngines[engineIndex],
                response.ViewReels,
                _spinResponseProvider.Current.WinLines,
                _slotParams.MultiLineModels[engineIndex],
                _linesRenderObject.MultiLinesRenderObjects[engineIndex],
                GetRegularSpinConfig(),
                "repeated",
                _paramsFacade.WildIconIds.ToListOrSelf(),
                _paramsFacade.BonusIconIds.ToListOrSelf(),
                _paramsFacade.ScatterIconIds.ToListOrSelf(),
                _soundModel.GetWinSound()
                );
        }

        private AbstractIntervalAction CreateAutoSpinsNoWinLineAnimation(SpinResponse response)
        {
            var engineIndex = _multiReelEngine.GetActiveEngineIndex();
            // This branch always uses RegularSpinConfig and passes no animation name and no icon
            // id lists.
            return new AutoSpinNoWinLineAction(
                _multiReelEngine.ReelEngines[engineIndex],
                response.ViewReels,
                _spinResponseProvider.Current.WinLines,
                _slotParams.MultiLineModels[engineIndex],
                _linesRenderObject.MultiLinesRenderObjects[engineIndex],
                _gameConfig.RegularSpinConfig,
                _soundModel.GetWinSound()
            );
        }

        private ISpinConfig GetRegularSpinConfig()
        {
            // Returns FreeSpinConfig while auto spins are on and RegularSpinConfig otherwise.
            return _slotState.IsAutospins ? _gameConfig.FreeSpinConfig : _gameConfig.RegularSpinConfig;
        }
    }
}
