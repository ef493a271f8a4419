/*
 * Builds the action that starts a re-spin across many reel engines. GetAction first sets the
 * re-spin counter from the latest response, then runs one start action per engine in parallel with
 * a delay. Each engine clears its lines, may enable the social jackpot anticipation, and spins
 * only the reels that GetStartingReels returns. GetStartingReels drops reels whose position is
 * held by the sticky icon controller. An engine's position on the re-spin grid comes from its
 * index and the configured RespinReelsHeight list.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot367.Features.Respins;
using TelmeRia.Slot.Slot.Slot367.Model;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot367.ActionProviders
{
    public partial class Slot367ReSpinSlotStartActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// Passed only as the delay argument to CreateAllEnginesParallelActionWithDelay in
        /// GetAction.
        /// </summary>
        private const int DelayPerReelStop = 100;
        /// <summary>
        /// Subtracted from the response's ReSpinCount before it reaches the counter, so a
        /// ReSpinCount of 3 is shown as 2.
        /// </summary>
        private const int CounterOffset = 1;
        private const int RequiredIconsForAnticipation = 12;
        
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;
        private readonly IMultiGameConfig _gameConfig;
        private readonly Slot367ReSpinCounterController _reSpinCounterController;
        private readonly IResponseProvider<Slot367MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot367MaasStartGameModel> _startGameResponseProvider;
        private readonly Slot367IconsConfig _iconsConfig;
        private readonly ISocialJackpotItemAnticipationController _socialJackpotController;
        private readonly IStickyIconController _stickyIconController;
        private readonly Slot367MainConfig _mainConfig;

        public Slot367ReSpinSlotStartActionProvider(
            IMultiReelEngine multiReelEngine,
            IReelSoundModel soundModel,
            IMultiEngineReelsLinesObject linesObject,
            IMultiGameConfig gameConfig,
            Slot367ReSpinCounterController reSpinCounterController,
            IResponseProvider<Slot367MaasSpinModel> responseProvider,
            IResponseProvider<Slot367MaasStartGameModel> startGameResponseProvider,
            Slot367IconsConfig iconsConfig,
            ISocialJackpotItemAnticipationController socialJackpotController,
            IStickyIconController stickyIconController,
            Slot367MainConfig mainConfig)
        {
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _linesObject = linesObject;
            _gameConfig = gameConfig;
            _reSpinCounterController = reSpinCounterController;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _iconsConfig = iconsConfig;
            _socialJackpotController = socialJackpotController;
            _stickyIconController = stickyIconController;
            _mainConfig = mainConfig;
        }

        /// <summary>
        /// The counter is set inside a FuncIntervalAction, so the response is read when the series
        /// runs rather than when the action is built. Because the series puts it first, it is read
        /// before any engine start begins.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            return new SeriesAction(
                new FuncIntervalAction(() => { _reSpinCounterController.SetCounter(GetCounter()); },
                    true),
                MultiEngineUtils.CreateAllEnginesParallelActionWithDelay(
                    _multiReelEngine.ReelEngines,
                    GetSingleEngineAction,
                    DelayPerReelStop));
        }

        /// <summary>
        /// Each engine uses its own reel engine, its own lines render object and its own
        /// RegularSpinConfig, all looked up by the same index. The anticipation check runs before
        /// the reels start. The chosen reels start in parallel with a delay, and each one waits
        /// until it has accelerated.
        /// </summary>
        private AbstractIntervalAction GetSingleEngineAction(int engineIndex)
        {
            return new SlotStartActionBuilder(
                _multiReelEngine.ReelEngines[engineIndex],
                _soundModel,
                _linesObject.MultiLinesRenderObjects[engineIndex],
                _gameConfig.GameConfigs[engineIndex].RegularSpinConfig)
                .AddClearLines()
                .AddCustom(GetJackpotPanelAnticipationAction())
                .AddExactReelsStart(GetStartingReels(engineIndex),
                    (b, i) => b.AddStartSpin(_gameConfig.GameConfigs[engineIndex].RegularSpinConfig.AccelerationDuration,
                            _gameConfig.GameConfigs[engineIndex].RegularSpinConfig.SpinSpeed,
                            1)
                        .AddWaitReelAccelerated(),
                    BuildType.ParallelWithDelay)
                .Build();
        }
        

        private int GetCounter()
        {
            // Prefers the spin response. When no spin response is current yet, for example on the
            // first re-spin after game start, it falls back to the start-game response.
            return (_responseProvider.Current?.ReSpinCount ?? _startGameResponseProvider.Current.ReSpinCount) -
                   CounterOffset;
        }

        private int[] GetStartingReels(int engineIndex)
        {
            var res = new List<int>();

            // Reel and line come from the engine index alone, not from i. Every iteration
            // therefore checks the same point, and the result holds either every reel index of the
            // engine or none.
            for (int i = 0; i < _multiReelEngine.ReelEngines[engineIndex].ReelConfig.ReelCount; i++)
            {
                var reelIndex = GetActualReelIndex(engineIndex);
                var lineIndex = GetActualLineIndex(engineIndex);

                if (IsStickied(reelIndex, lineIndex)) continue;

                res.Add(i);
            }

            return res.ToArray();
        }

        private int GetActualLineIndex(int engineIndex)
        {
            var first = engineIndex <= _mainConfig.RespinReelsHeight.Min()
                ? 1
                : 0;

            return engineIndex % _mainConfig.RespinReelsHeight.Max() - first;
        }

        private int GetActualReelIndex(int engineIndex)
        {
            // Walks the running total of heights and returns the 1-based group whose total first
            // reaches engineIndex. With [3, 4], engines 0 to 3 map to 1, engines 4 to 7 map to 2,
            // and anything past 7 gets -1.
            var sum = 0;

            for (int i = 0; i < _mainConfig.RespinReelsHeight.Count; i++)
            {
                sum += _mainConfig.RespinReelsHeight[i];
                if (engineIndex <= sum)
                {
                    return i + 1;
                }
            }

            return -1;
        }

        private bool IsStickied(int reel, int line)
        {
            // The point is built as (reel, line) from the two derived indexes. It has to match the
            // coordinate order the sticky controller stores.
            return _stickyIconController.IsExists(new Point(reel, line));
        }

        /// <summary>
        /// The social jackpot panel anticipates once the stuck icons number <see cref="RequiredIconsForAnticipation"/>.
        /// </summary>
        private AbstractIntervalAction GetJackpotPanelAnticipationAction()
        {
            return new FuncIntervalAction(() =>
            {
                // The count is read when the action runs, so it sees positions stuck at that
                // moment. Reaching the threshold or going past it enables the panel, and nothing
                // in this class disables it.
                if (_stickyIconController.ExistingPositions.Count >= RequiredIconsForAnticipation)
                {
                    _socialJackpotController.Enable();
                }
            });
        }
    }
}
