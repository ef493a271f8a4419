/*
 * Builds the win-line action that runs before the multiplier animation, scaling winning icons on
 * every reel engine at the same time. GetAction creates one AutoSpinScaleAction per engine and
 * runs them in parallel. GetSpinConfig picks that engine's spin config, and GetObjectsToScale
 * picks the scene node whose contents get scaled.
 */
namespace TelmeRia.Slot.Slot.Slot270.Transitions
{
    using TelmeRia.Core.Sounds;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Slot.MultiEngine;
    using TelmeRia.Slot.Actions;
    using TelmeRia.Slot.Actions.Lines;
    using TelmeRia.Slot.Common.Infra;
    using TelmeRia.Slot.Actions.Scale;
    using TelmeRia.Slot.Scene;
    using global::Monosyne.Actions;
    using global::Monosyne.Actions.Interval;

    public class Slot270AutoSpinWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IMultiEngineSlotParams _multiSlotParams;
        private readonly ISlotStateProvider _stateProvider;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly ISlotSceneProvider _slotSceneProvider;

        public WinLineActionType ActionType => WinLineActionType.BeforeMultiplierAnimation;

        public Slot270AutoSpinWinLineActionProvider(
            IMultiReelEngine multiReelEngine,
            IMultiEngineResponseHolder responseHolder,
            IMultiEngineSlotParams multiSlotParams,
            IMultiGameConfig multiGameConfig,
            ISlotStateProvider stateProvider,
            IReelSoundModel soundModel,
            ISlotSceneProvider slotSceneProvider)
        {
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _multiSlotParams = multiSlotParams;
            _multiGameConfig = multiGameConfig;
            _soundModel = soundModel;
            _stateProvider = stateProvider;
            _slotSceneProvider = slotSceneProvider;
        }

        public AbstractIntervalAction GetAction()
        {
            // Each per-engine collection (sub win lines, sub view reels, game configs, slot
            // params) is indexed by the engine index, so each needs an entry for every engine. The
            // win sound is requested anew for each engine.
            return new SequenceInterval(
                MultiEngineUtils.CreateAllEnginesParallelAction(this._multiReelEngine.ReelEngines, engineIndex =>
                    new AutoSpinScaleAction(this._multiReelEngine.ReelEngines[engineIndex],
                        _responseHolder.SubWinLines[engineIndex],
                        _responseHolder.SubViewReels[engineIndex],
                        GetSpinConfig(_stateProvider, engineIndex),
                        _soundModel.GetWinSound(),
                        GetObjectsToScale(engineIndex))));
        }

        private TelmeRia.Core.BaseGame.Config.ISpinConfig GetSpinConfig(ISlotStateProvider stateProvider, int engineId)
        {
            // The choice rests on IsAutospins: FreeSpinConfig while it is true, RegularSpinConfig
            // otherwise.
            return !stateProvider.IsAutospins
                ? _multiGameConfig.GameConfigs[engineId].RegularSpinConfig
                : _multiGameConfig.GameConfigs[engineId].FreeSpinConfig;
        }

        private Monosyne.Scene.V3.AbstractNode GetObjectsToScale(int engineId)
        {
            // The engine's AnimIconHolderName is used as a format string, so a {0} placeholder in
            // it becomes the engine index; the resulting id is then looked up in the slot scene.
            return _slotSceneProvider.SlotScene.FindById<Monosyne.Scene.V3.AbstractNode>(string.Format(_multiSlotParams.Params[engineId].ResourceConvention.AnimIconHolderName, engineId));
        }
    }
}
