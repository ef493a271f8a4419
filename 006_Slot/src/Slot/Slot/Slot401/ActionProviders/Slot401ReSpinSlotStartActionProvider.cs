/*
 * Builds the reel-start sequence for a respin on every reel engine. GetAction lets
 * MultiEngineUtils run one action per engine in parallel, each staggered by DelayPerReelStop. Each
 * engine's action sets the respin indicator to the current ReSpinCount and waits
 * ReSpinSpinStartDelay. It then starts its non-sticky reels, and ReSpinCounterStartDelay later it
 * lowers the indicator by one. Sticky positions come from the start-game response while no spin
 * model exists yet. After that they come from the restored, initial and new-respin sticky sets of
 * the spin model.
 */
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.Components.CustomReSpinsIndicator;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Slot.Slot.Slot401.Model;

namespace TelmeRia.Slot.Slot.Slot401.ActionProviders
{
    using ReelEngine = TelmeRia.Core.ReelEngine;

    public partial class Slot401ReSpinSlotStartActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// Stagger between successive engines' start actions, passed to the multi-engine helper.
        /// </summary>
        private const int DelayPerReelStop = 100;
        /// <summary>
        /// Wait after reels begin starting before the indicator shows the decremented count.
        /// </summary>
        private const int ReSpinCounterStartDelay = 300;
        /// <summary>
        /// Pause between showing the current respin count and starting the reels.
        /// </summary>
        private const int ReSpinSpinStartDelay = 1000;

        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;
        private readonly IMultiGameConfig _gameConfig;
        private readonly IResponseProvider<Slot401MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly IResponseProvider<Slot401MaasStartGameModel> _startGameResponseProvider;
        private readonly ICustomReSpinsIndicatorController _reSpinCounterController;
        private readonly ISocialJackpotItemAnticipationController _socialJackpotController;
        private readonly Slot401SwitcherConfig _switcherConfig;

        public Slot401ReSpinSlotStartActionProvider(IMultiReelEngine multiReelEngine, IReelSoundModel soundModel,
            IMultiEngineReelsLinesObject linesObject, IMultiGameConfig gameConfig,
            IResponseProvider<Slot401MaasSpinModel> responseProvider, ICustomReSpinsIndicatorController reSpinCounterController,
            IResponseProvider<SpinResponse> spinResponse,
            IResponseProvider<Slot401MaasStartGameModel> startGameResponseProvider, ISocialJackpotItemAnticipationController socialJackpotController,
            Slot401SwitcherConfig switcherConfig)
        {
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _linesObject = linesObject;
            _gameConfig = gameConfig;
            _responseProvider = responseProvider;
            _reSpinCounterController = reSpinCounterController;
            _spinResponse = spinResponse;
            _startGameResponseProvider = startGameResponseProvider;
            _socialJackpotController = socialJackpotController;
            _switcherConfig = switcherConfig;
        }

        public AbstractIntervalAction GetAction()
        {
            return MultiEngineUtils.CreateAllEnginesParallelActionWithDelay(_multiReelEngine.ReelEngines,
                GetSingleEngineAction, DelayPerReelStop);
        }

        private AbstractIntervalAction GetSingleEngineAction(int engineIndex)
        {
            // Lines are cleared and the custom anticipation step runs before any reel moves. Only
            // the reels from GetStartingReels receive a start spin, using this engine's
            // RegularSpinConfig acceleration and speed. Each of those reels then waits until it is
            // accelerated.
            var startAction = new SlotStartActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel,
                _linesObject.MultiLinesRenderObjects[engineIndex], _gameConfig.GameConfigs[engineIndex].RegularSpinConfig, BuildType.All)
                .AddClearLines()
                .AddCustom(GetJackpotPanelAnticipationAction())
                .AddExactReelsStart(GetStartingReels(engineIndex), (b, i) => b.AddStartSpin(
                    _gameConfig.GameConfigs[engineIndex].RegularSpinConfig.AccelerationDuration,
                    _gameConfig.GameConfigs[engineIndex].RegularSpinConfig.SpinSpeed, 1).AddWaitReelAccelerated(), BuildType.Regular)
                .Build();

            // The decrement runs in parallel with the reel start. For example, with ReSpinCount 3
            // the indicator shows 3, then 2 shortly after the reels begin spinning.
            var indicatorUpdateAction =
                new SeriesAction(new DelayAction(ReSpinCounterStartDelay),
                    new FuncIntervalAction(() =>
                        _reSpinCounterController.UpdateIndicator(_spinResponse.Current.ReSpinCount - 1), true));

            // The indicator update is read from the spin response when the action runs, not when
            // it is built.
            return new SeriesAction(new FuncIntervalAction(() =>
                    _reSpinCounterController.UpdateIndicator(_spinResponse.Current.ReSpinCount), true),
                new DelayAction(ReSpinSpinStartDelay),
                new ParallelInterval(startAction, indicatorUpdateAction));
        }

        /// <summary>
        /// X holds the reel and Y holds the second argument; callers pass engineIndex - 1. A
        /// missing sticky set counts as not sticky because of the == true comparison on the
        /// null-conditional result.
        /// </summary>
        private bool IsSticked(int reel, int engineIndex)
        {
            var icon = new Monosyne.Point(reel, engineIndex);
            if (IsStartGame())
            {
                // In the start-game state only the restored sticky icons of the start-game
                // response are checked.
                return _startGameResponseProvider.Current.RestoredStickyIcons?.Positions
                    .Any(p => p.Y == icon.Y && p.X == icon.X) == true;
            }

            // Here the spin model exists, so a position matching any of the three sticky sets
            // counts as sticky.
            return _responseProvider.Current.RestoredStickyIcons?.Positions
                       .Any(p => p.Y == icon.Y && p.X == icon.X) == true
                   || _responseProvider.Current?.InitialStickyIcons?.Positions
                       .Any(p => p.Y == icon.Y && p.X == icon.X) == true
                   || _responseProvider.Current?.ReSpinsNewStickyIcons?.Positions
                       .Any(p => p.Y == icon.Y && p.X == icon.X) == true;
        }

        /// <summary>
        /// A null spin model is treated as the start-game state, before any spin response has
        /// arrived.
        /// </summary>
        private bool IsStartGame()
        {
            return _responseProvider.Current == null;
        }

        /// <summary>
        /// Collects the reels that must spin for one engine. For example, with 5 reels and
        /// engineIndex 2, positions are checked with Y = 1; if (2,1) is sticky the result is
        /// [0,1,3,4]. If every reel is sticky the array is empty.
        /// </summary>
        private int[] GetStartingReels(int engineIndex)
        {
            System.Collections.Generic.List<int> startingReels = new();
            ReelEngine reelEngine = _multiReelEngine.ReelEngines[engineIndex];
            for (int i = 0; i < reelEngine.ReelConfig.ReelCount; i++)
            {
                if (!IsSticked(i, engineIndex - 1))
                {
                    startingReels.Add(i);
                }
            }

            return startingReels.ToArray();
        }

        private bool IsReSpinModeConfig(global::TelmeRia.Shared.Slot.MultiEngine.SlotSwitch.SlotSwitcherConfig x)
        {
            return x.GameMode == _switcherConfig.ReSpinMode;
        }
    }
}
