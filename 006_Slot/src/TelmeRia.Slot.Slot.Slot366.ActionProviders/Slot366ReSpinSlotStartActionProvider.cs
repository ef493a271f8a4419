/*
 * Builds the start of a respin across all reel engines. GetAction runs one start action per engine
 * in parallel, offset by DelayPerReelStop through MultiEngineUtils. For an active engine, the
 * action clears its lines, adds the jackpot panel anticipation, then starts only the reels the
 * respins provider reports as running. Each of those reels accelerates with the engine's
 * RegularSpinConfig, and the action waits until it is accelerated. Inactive engines get a
 * zero-length empty action. The anticipation comes from the current respin mode, with the switcher
 * config mapping that mode to engine indexes and choosing single-grid or double-grid handling.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot366.Configs;
using TelmeRia.Slot.Slot.Slot366.Features.Respins;
using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot366.ActionProviders
{
    public partial class Slot366ReSpinSlotStartActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// Passed as the per-engine delay to CreateAllEnginesParallelActionWithDelay; the stop
        /// provider uses its own value of 200.
        /// </summary>
        private const int DelayPerReelStop = 100;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;
        private readonly IMultiGameConfig _gameConfig;
        private readonly ISlot366RespinsRunningReelsProvider _runningReelsProvider;
        private readonly ISlot366RespinsInfoProvider _reSpinsInfoProvider;
        private readonly Slot366SwitcherConfig _switcherConfig;
        private readonly ISocialJackpotItemAnticipationController _socialJackpotController;

        public Slot366ReSpinSlotStartActionProvider(
            IMultiReelEngine multiReelEngine,
            IReelSoundModel soundModel,
            IMultiEngineReelsLinesObject linesObject,
            IMultiGameConfig gameConfig,
            ISlot366RespinsRunningReelsProvider runningReelsProvider,
            ISlot366RespinsInfoProvider reSpinsInfoProvider,
            Slot366SwitcherConfig switcherConfig,
            ISocialJackpotItemAnticipationController socialJackpotController)
        {
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _linesObject = linesObject;
            _gameConfig = gameConfig;
            _runningReelsProvider = runningReelsProvider;
            _reSpinsInfoProvider = reSpinsInfoProvider;
            _switcherConfig = switcherConfig;
            _socialJackpotController = socialJackpotController;
        }

        public AbstractIntervalAction GetAction()
        {
            return MultiEngineUtils.CreateAllEnginesParallelActionWithDelay(_multiReelEngine.ReelEngines, GetSingleEngineAction, DelayPerReelStop);
        }

        AbstractIntervalAction GetSingleEngineAction(int engineIndex)
        {
            // A zero-length placeholder keeps an entry for every engine in the parallel action and
            // leaves inactive grids untouched.
            if (!_multiReelEngine.ReelEngines[engineIndex].Active)
                return new EmptyIntervalAction(0.0f);

            // The anticipation action is built inside this per-engine call, so with several active
            // engines one is created for each.
            return new SlotStartActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel, _linesObject.MultiLinesRenderObjects[engineIndex], _gameConfig.GameConfigs[engineIndex].RegularSpinConfig)
                .AddClearLines()
                .AddCustom(GetJackpotPanelAnticipationAction())
                .AddExactReelsStart(_runningReelsProvider.GetRunningReels(engineIndex, true), (b, _) =>
                {
                    b.AddStartSpin(_gameConfig.GameConfigs[engineIndex].RegularSpinConfig.AccelerationDuration, _gameConfig.GameConfigs[engineIndex].RegularSpinConfig.SpinSpeed)
                        .AddWaitReelAccelerated();
                })
                .Build();
        }

        AbstractIntervalAction GetJackpotPanelAnticipationAction()
        {
            var reSpinsInfo = _reSpinsInfoProvider.GetCurrentMode();
            // First throws InvalidOperationException when no switcher matches the current
            // EngineMode, so every respin mode needs a switcher entry.
            var engineIndex = _switcherConfig.SlotSwitchers.First(x => x.GameMode == reSpinsInfo.EngineMode).EngineIndexes;
            return !reSpinsInfo.IsDoubleGridMode
                ? GetJackpotPanelAnticipationSingleGrid(engineIndex)
                : GetJackpotPanelAnticipationDoubleGrid(engineIndex);
        }
    }
}
