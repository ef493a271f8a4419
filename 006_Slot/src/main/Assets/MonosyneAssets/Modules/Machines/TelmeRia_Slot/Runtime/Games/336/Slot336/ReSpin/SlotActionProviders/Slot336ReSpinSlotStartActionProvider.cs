/*
 * Builds the start action for a re-spin across several reel engines, starting only the reels that
 * are not under a sticky icon. GetAction runs one builder per engine in parallel, with engines
 * staggered. Engines outside the current re-spin mode get an empty action. For engines in the
 * mode, GetStartingReels maps each local reel to a shared-grid point and asks IsStickied whether
 * that point holds a sticky icon. The mode id and counters come from the current spin response, or
 * from the start-game response when there is no current spin. The same reel calculation also
 * decides whether the social jackpot panel anticipates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot336.CashIcons;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Features.Progression;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;
using TelmeRia.Slot.Slot.Slot336.Providers.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Sticky;
using Monosyne;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.SlotActionProviders
{
    public partial class Slot336ReSpinSlotStartActionProvider : ISlotActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _gameConfig;
        private readonly ISlot336Config _slotConfig;
        private readonly ISocialJackpotItemAnticipationController _socialJackpotController;
        private readonly ISlot336MaasReSpinProvider _reSpinProvider;
        private readonly IResponseProvider<Slot336MaasSpinModel> _spinResponseProvider;
        private readonly IResponseProvider<Slot336MaasStartGameModel> _startGameResponseProvider;
        private readonly Slot336StickyIconsProvider _stickyIconsProvider;
        private readonly Slot336SubstituteIconsController _substituteIconsController;
        private readonly Slot336SwitcherConfig _switcherConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;
        /// <summary>
        /// Resolved by name from the condition provider once, in the constructor, and queried on
        /// every IsStickied call.
        /// </summary>
        private readonly ICondition _isFirstReSpin;

        public Slot336ReSpinSlotStartActionProvider(IMultiReelEngine multiReelEngine,
            IReelSoundModel soundModel,
            IMultiEngineReelsLinesObject linesObject,
            IMultiGameConfig gameConfig,
            ISlot336Config slotConfig,
            Slot336SubstituteIconsController substituteIconsController,
            Slot336SwitcherConfig switcherConfig,
            ISocialJackpotItemAnticipationController socialJackpotController,
            ISlot336MaasReSpinProvider reSpinProvider,
            IResponseProvider<Slot336MaasSpinModel> spinResponseProvider,
            IResponseProvider<Slot336MaasStartGameModel> startGameResponseProvider,
            Slot336StickyIconsProvider stickyIconsProvider,
            IConditionProvider conditionProvider)
        {
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _linesObject = linesObject;
            _gameConfig = gameConfig;
            _slotConfig = slotConfig;
            _substituteIconsController = substituteIconsController;
            _switcherConfig = switcherConfig;
            _socialJackpotController = socialJackpotController;

            _reSpinProvider = reSpinProvider;
            _spinResponseProvider = spinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _stickyIconsProvider = stickyIconsProvider;
            _isFirstReSpin = conditionProvider.GetCondition<ICondition>("IsFirstReSpin");
        }

        public AbstractIntervalAction GetAction()
        {
            // Each engine's action comes from GetSingleEngineAction by index, and the engines are
            // run in parallel with a 100 offset.
            return
                MultiEngineUtils.CreateAllEnginesParallelActionWithDelay(_multiReelEngine.ReelEngines,
                    GetSingleEngineAction, 100);
        }

        private AbstractIntervalAction GetSingleEngineAction(int engineIndex)
        {
            // The mode is resolved again for each engine, so all engines must see the same
            // response state while the action is being built.
            var reSpinModeId = GetReSpinModeId();
            var reSpinSlotModeId = _reSpinProvider.GetReSpinSlotModeId(reSpinModeId);
            var modeEngineIndexes = _switcherConfig.GetModeEngineIndexes(reSpinSlotModeId);

            if (!modeEngineIndexes.Contains(engineIndex))
            {
                return new EmptyIntervalAction();
            }

            // The order is: clear lines, run the jackpot check, clear substitutions, then start
            // only the chosen reels. Each chosen reel is accelerated and then waited on, using the
            // engine's RegularSpinConfig.
            return new SlotStartActionBuilder(_multiReelEngine.ReelEngines[engineIndex],
                    _soundModel,
                    _linesObject.MultiLinesRenderObjects[engineIndex],
                    _gameConfig.GameConfigs[engineIndex].RegularSpinConfig,
                    BuildType.Multi)
                .AddClearLines()
                .AddCustom(GetJackpotPanelAnticipationAction())
                .AddCustom(new LazyTaskAction(
                    c => _substituteIconsController.ClearAllSubstitutionsAsync(c)))
                .AddExactReelsStart(GetStartingReels(engineIndex),
                    (b, i) =>
                    {
                        b.AddStartSpin(_gameConfig.GameConfigs[engineIndex].RegularSpinConfig
                                .AccelerationDuration,
                            _gameConfig.GameConfigs[engineIndex].RegularSpinConfig.SpinSpeed)
                            .AddWaitReelAccelerated();
                    })
                .Build();
        }

        private int[] GetStartingReels(int engineIndex)
        {
            // Holds local reel indexes (0..ReelCount-1), not the shared-grid columns used for the
            // sticky lookup.
            var stoppingReels = new List<int>();

            // The counter check only applies when there is more than one counter. An engine whose
            // counter is inactive starts no reels, so the anticipation sum also counts it as zero.
            if (HasMultipleCounters() && !IsEngineEnabledByCounter(engineIndex))
            {
                return stoppingReels.ToArray();
            }

            var reelEngine = _multiReelEngine.ReelEngines[engineIndex];
            var reSpinModeId = GetReSpinModeId();
            var reSpinSlotModeId = _reSpinProvider.GetReSpinSlotModeId(reSpinModeId);
            var modeEngines = _switcherConfig.GetModeEngineIndexes(reSpinSlotModeId)
                .Select(e => _multiReelEngine.ReelEngines[e]).ToList();
            
            for (var i = 0; i < reelEngine.ReelConfig.ReelCount; i++)
            {
                // Engines in RedReSpinRightEngineIndexes sit to the right of the shared grid, so
                // their columns are shifted by ReelCount. For example, with ReelCount 5, local
                // reel 2 becomes column 7.
                var trueReelIndex = _switcherConfig.RedReSpinRightEngineIndexes.Contains(engineIndex)
                    ? i + reelEngine.ReelConfig.ReelCount
                    : i;
                // The row is the engine's position among the mode engines, modulo LineCount. For
                // example, the fourth mode engine (position 3) with LineCount 3 checks row 0. A
                // reel starts only when no sticky icon sits at that point.
                if (!IsStickied(new Point(trueReelIndex,
                    modeEngines.IndexOf(reelEngine) % _slotConfig.SlotConfig.LineCount)))
                {
                    stoppingReels.Add(i);
                }
            }

            return stoppingReels.ToArray();
        }

        private bool IsStickied(Point position)
        {
            // When the previous response had free spins and this is the first re-spin, no icon is
            // treated as sticky, so every reel of an enabled engine starts. Otherwise the
            // provider's sticky icons are used.
            var currentStickyIcons = _spinResponseProvider.Previous?.TotalFreeSpinCount > 0 && _isFirstReSpin.IsSatisfied()
                ? new List<Slot336CashIconInfo>()
                : _stickyIconsProvider.GetStickyIcons();
            return currentStickyIcons.Any(x =>
                x.Position.X == position.X && x.Position.Y == position.Y);
        }

        private int GetReSpinModeId()
        {
            // Falls back to the start-game response when there is no current spin response; that
            // response must then be present.
            return _spinResponseProvider.Current?.ReSpinModeId ?? _startGameResponseProvider.Current.ReSpinModeId;
        }

        private bool IsEngineEnabledByCounter(int engineIndex)
        {
            
            // Counters come from the same source as the mode id: the current spin if it exists,
            // otherwise start-game.
            var counters = _spinResponseProvider.Current != null
                ? _spinResponseProvider.Current.ReSpinCounters.Counters
                : _startGameResponseProvider.Current.ReSpinCounters.Counters;

            // Finds the first group in SlotCounterEngineIndexes whose engine list contains this
            // engine. If no group matches, FirstOrDefault gives a default pair and its default Key
            // is used as the id.
            var counterIndex = _switcherConfig.SlotCounterEngineIndexes
                .FirstOrDefault(x => x.Value.Contains(engineIndex)).Key;
            // An engine with no counter of the matching Id counts as enabled.
            return counters.
                FirstOrDefault(x => x.Id == counterIndex)?.IsActive ?? true;
        }

        private bool HasMultipleCounters()
        {
            var counters = _spinResponseProvider.Current != null
                ? _spinResponseProvider.Current.ReSpinCounters.Counters
                : _startGameResponseProvider.Current.ReSpinCounters.Counters;
            // With zero or one counter, counter state is ignored and every engine in the mode can
            // start reels.
            return counters.Count > 1;
        }

        /// <summary>
        /// The social jackpot panel anticipates when one cell alone is left to spin over the re-spin mode's engines:
        /// it is the one that can fill the grid.
        /// </summary>
        private AbstractIntervalAction GetJackpotPanelAnticipationAction()
        {
            // The count runs when the action executes, not when it is built. Because every mode
            // engine's start action includes this step, the check repeats once per engine. A count
            // of zero or more than one leaves the controller as it was.
            return new Monosyne.Actions.FuncIntervalAction(() =>
            {
                var reSpinSlotModeId = _reSpinProvider.GetReSpinSlotModeId(GetReSpinModeId());
                // Sums the reels that would start across all engines of the mode. For example,
                // engines with 0, 1 and 0 startable reels give 1, which enables the panel.
                var spinningCells = _switcherConfig.GetModeEngineIndexes(reSpinSlotModeId)
                    .Sum(engineIndex => GetStartingReels(engineIndex).Length);

                if (spinningCells == 1)
                {
                    _socialJackpotController.Enable();
                }
            });
        }
    }
}
