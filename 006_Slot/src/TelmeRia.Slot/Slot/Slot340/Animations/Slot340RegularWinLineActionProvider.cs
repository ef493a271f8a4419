/*
 * Builds the win-line animation action for the current spin response on the active reel engine.
 * GetAction reads the response and the active engine index once, then takes the reel engine, the
 * line model and the lines render object at that same index, so all three belong to one engine.
 * During free spins or auto spins it returns an AutoSpinNoWinLineAction, which gets no icon lists.
 * Otherwise it returns a RegularSpinNoWinLineAction, which also gets the "repeated" name and the
 * wild, bonus and scatter icon ids as lists. Both actions get the regular spin config and the win
 * sound.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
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
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot340.Animations
{
    /// <summary>
    /// The win lines of a spin on the active reel engine: a regular spin's lines with their icons' animations, or, in free
    /// spins and auto spins, the auto spins' quicker lines, as slot 376's provider shows them.
    /// </summary>
    public class Slot340RegularWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineSlotParams _slotParams;
        private readonly IMultiEngineReelsLinesObject _linesRenderObject;
        private readonly SlotParamsFacade _paramsFacade;
        private readonly IGameConfig _gameConfig;
        private readonly ISlotStateProvider _slotState;

        /// <summary>
        /// Reports the Normal win-line type, the value Slot340WinLinesWorker passes to its factory
        /// on a spin that is not a scatter spin.
        /// </summary>
        public WinLineActionType ActionType => WinLineActionType.Normal;

        public Slot340RegularWinLineActionProvider(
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
            var response = _spinResponseProvider.Current;
            // This one index selects entries in ReelEngines, MultiLineModels and
            // MultiLinesRenderObjects, so those collections must line up engine for engine.
            var activeEngineIndex = _multiReelEngine.GetActiveEngineIndex();

            // Either flag picks the auto path, so a free spin uses the auto-spin lines even when
            // auto spins are off.
            if (_slotState.IsFreespins || _slotState.IsAutospins)
            {
                return new AutoSpinNoWinLineAction(
                    _multiReelEngine.ReelEngines[activeEngineIndex],
                    response.ViewReels,
                    response.WinLines,
                    _slotParams.MultiLineModels[activeEngineIndex],
                    _linesRenderObject.MultiLinesRenderObjects[activeEngineIndex],
                    _gameConfig.RegularSpinConfig,
                    _soundModel.GetWinSound());
            }

            // The regular action also gets the special icon groups from the params facade, turned
            // into lists with ToListOrSelf.
            return new RegularSpinNoWinLineAction(
                _multiReelEngine.ReelEngines[activeEngineIndex],
                response.ViewReels,
                response.WinLines,
                _slotParams.MultiLineModels[activeEngineIndex],
                _linesRenderObject.MultiLinesRenderObjects[activeEngineIndex],
                _gameConfig.RegularSpinConfig,
                "repeated",
                _paramsFacade.WildIconIds.ToListOrSelf(),
                _paramsFacade.BonusIconIds.ToListOrSelf(),
                _paramsFacade.ScatterIconIds.ToListOrSelf(),
                _soundModel.GetWinSound());
        }
    }
}
