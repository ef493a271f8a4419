/*
 * Supplies the repeating win-line action for a multi-engine machine. For each engine, a
 * Slot370ScatterScaleAction is built from the current spin response, that engine's spin config,
 * its scatter icon indexes and its animated-icon holder, and all these actions run in parallel.
 * Initialize must run before GetAction. It casts MachineEnvironment to the multi-engine
 * environment and caches the reel engines, configs, params and holders that GetAction indexes by
 * engine.
 */
using System.Collections.ObjectModel;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot370.WinLines;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot370.ActionProviders
{
    public class Slot370RegularWinLineActionProvider: SlotComponent, ISlotActionProvider<WinLineActionType>
    {
        public WinLineActionType ActionType => WinLineActionType.Repeat;

        private ReadOnlyCollection<AbstractNode> _objectsToScale;
        private ReadOnlyCollection<ReelEngine> _reelEngines;
        private ReadOnlyCollection<IGameConfig> _gameConfigs;
        private MultiEngineSlotParams _slotParams;
        
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly ISlotStateProvider _slotState;
        
        public Slot370RegularWinLineActionProvider(IResponseProvider<SpinResponse> spinResponseProvider,  
            ISlotStateProvider slotState)
        {
            _spinResponseProvider = spinResponseProvider;
            _slotState = slotState;
        }

        public AbstractIntervalAction GetAction()
        {
            return CreateScatterLineAnimation();
        }

        public override void Initialize()
        {
            base.Initialize();
            // MachineEnvironment must be a MultiEngineMachineEnvironment. Otherwise the cast gives
            // null and the next line throws.
            var multiEngine = MachineEnvironment as MultiEngineMachineEnvironment;
            _reelEngines = multiEngine.MultiReelEngines.ReelEngines;
            _gameConfigs = multiEngine.MultiGameConfigs;
            _slotParams = multiEngine.MultiSlotParams;
            // The holders depend on _slotParams, which must be set first, so this call has to come
            // last.
            _objectsToScale = GetObjectsToScale();
        }

        private AbstractIntervalAction CreateScatterLineAnimation()
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new Slot370ScatterScaleAction(_reelEngines[i],
                    _spinResponseProvider.Current.ViewReels, _spinResponseProvider.Current.WinLines,
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    "repeated", GetRegularSoundModel().GetWinSound(),
                    GetRegularSoundModel().GetStartSpinSound(), 
                    _slotParams.Params[i].ScatterIcons.Select(icon => icon.IconIndex),
                    _objectsToScale[i], _spinResponseProvider.Previous == null ? 1 : 0){});
        }

        private IReelSoundModel GetRegularSoundModel()
        {
            // Outside autospins, the regular spin sound model is returned. During autospins, the
            // free-spin sound model is used instead.
            return !_slotState.IsAutospins ? MachineEnvironment.RegularSpinSoundModel : MachineEnvironment.FreeSpinSoundModel;
        }
        
        private ReadOnlyCollection<AbstractNode> GetObjectsToScale()
        {
            var result = MachineEnvironment.SlotScene;
            var objectsToScale = 
                _slotParams.Params
                    .Select((t, reelEngine) => 
                        result.FindById<AbstractNode>(string.Format(_slotParams.Params[reelEngine].ResourceConvention.AnimIconHolderName, 
                            reelEngine))); 
            
            // Materializing the list runs FindById once per engine, here, rather than on every
            // enumeration.
            return new ReadOnlyCollection<AbstractNode>(objectsToScale.ToList());
        }
    }
}
