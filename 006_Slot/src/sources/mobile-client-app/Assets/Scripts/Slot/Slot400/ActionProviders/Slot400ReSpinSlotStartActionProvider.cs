/*
 * Builds the start-of-respin action for a multi-engine slot, running all engines in parallel with
 * a delay argument of 100. Only engines that belong to the current respin mode start, and on those
 * only reels not covered by a sticky icon spin. The respin mode id comes from the current spin
 * response or, when there is none, from the start-game response. The respin provider and switcher
 * config then map it to engine indexes. Before its reels start, each such engine clears lines, may
 * enable jackpot anticipation and clears icon substitutions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Monosyne.Actions.Interval;
using TelmeRia.Core.Actions;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Slot.Slot.Slot336.CashIcons;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Features.Progression;
using TelmeRia.Slot.Slot.Slot336.Providers.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Sticky;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot379.Features.SocialJackpot;
using TelmeRia.Shared.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot400.ActionProviders
{
    public class Slot400ReSpinSlotStartActionProvider : ISlotActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _gameConfig;
        private readonly ISlot336Config _slotConfig;
        private readonly ISlot336MaasReSpinProvider _reSpinProvider;
        private readonly IResponseProvider<Slot336MaasSpinModel> _spinResponseProvider;
        private readonly IResponseProvider<Slot336MaasStartGameModel> _startGameResponseProvider;
        private readonly Slot336StickyIconsProvider _stickyIconsProvider;
        private readonly Slot336SubstituteIconsController _substituteIconsController;
        private readonly Slot336SwitcherConfig _switcherConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;
        private readonly Slot379SocialJackpotItemWinAggregator _socialJackpotItemWinAggregator;
        /// <summary>
        /// Fetched once by the name "IsFirstReSpin" and evaluated again on every sticky-icon check.
        /// </summary>
        private readonly ICondition _isFirstReSpin;

        public Slot400ReSpinSlotStartActionProvider(
            IMultiReelEngine multiReelEngine,
            IReelSoundModel soundModel,
            IMultiEngineReelsLinesObject linesObject,
            IMultiGameConfig gameConfig,
            ISlot336Config slotConfig,
            Slot336SubstituteIconsController substituteIconsController,
            Slot336SwitcherConfig switcherConfig,
            ISlot336MaasReSpinProvider reSpinProvider,
            IResponseProvider<Slot336MaasSpinModel> spinResponseProvider,
            IResponseProvider<Slot336MaasStartGameModel> startGameResponseProvider,
            Slot336StickyIconsProvider stickyIconsProvider,
            IConditionProvider conditionProvider,
            Slot379SocialJackpotItemWinAggregator socialJackpotItemWinAggregator)
        {
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _linesObject = linesObject;
            _gameConfig = gameConfig;
            _slotConfig = slotConfig;
            _substituteIconsController = substituteIconsController;
            _switcherConfig = switcherConfig;
            _reSpinProvider = reSpinProvider;
            _spinResponseProvider = spinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _stickyIconsProvider = stickyIconsProvider;
            _socialJackpotItemWinAggregator = socialJackpotItemWinAggregator;
            _isFirstReSpin = conditionProvider.GetCondition<ICondition>("IsFirstReSpin");
        }

        public Monosyne.Actions.Interval.AbstractIntervalAction GetAction()
        {
            // GetSingleEngineAction is called with each engine index. The shared helper combines
            // the results in parallel with a delay value of 100.
            return MultiEngineUtils.CreateAllEnginesParallelActionWithDelay(
                _multiReelEngine.ReelEngines,
                GetSingleEngineAction,
                100);
        }

        private Monosyne.Actions.Interval.AbstractIntervalAction GetSingleEngineAction(int engineIndex)
        {
            // The mode lookup runs again for every engine and reads whichever response is current
            // at build time.
            var reSpinModeId = GetReSpinModeId();
            var modeId = _reSpinProvider.GetReSpinSlotModeId(reSpinModeId);
            var modeEngines = _switcherConfig.GetModeEngineIndexes(modeId);

            // Engines outside the mode get a zero-duration action, so they neither clear lines nor
            // spin.
            if (!modeEngines.Contains(engineIndex))
            {
                return new Monosyne.Actions.Interval.EmptyIntervalAction(0);
            }

            return new SlotStartActionBuilder(
                _multiReelEngine.ReelEngines[engineIndex],
                _soundModel,
                _linesObject.MultiLinesRenderObjects[engineIndex],
                _gameConfig.GameConfigs[engineIndex].RegularSpinConfig, BuildType.All)
                .AddClearLines()
                .AddCustom(new Monosyne.Actions.FuncIntervalAction(() =>
                {
                    // This runs when the action plays, not when it is built. Every engine in the
                    // mode carries this step, so the anticipation check runs once per such engine.
                    GetJackpotPanelAnticipationAction();
                }))
                .AddCustom(new LazyTaskAction(c => _substituteIconsController.ClearAllSubstitutionsAsync(c), CancellationToken.None))
                .AddExactReelsStart(
                    GetStartingReels(engineIndex),
                    (builder, index) =>
                    {
                        // Each starting reel spins up with this engine's acceleration duration and
                        // spin speed. The builder then waits until that reel is accelerated.
                        builder
                            .AddStartSpin(
                                _gameConfig.GameConfigs[engineIndex].RegularSpinConfig.AccelerationDuration,
                                _gameConfig.GameConfigs[engineIndex].RegularSpinConfig.SpinSpeed)
                                .AddWaitReelAccelerated();
                    }, BuildType.Reels)
                .Build();
        }

        private int[] GetStartingReels(int engineIndex)
        {
            var result = new List<int>();
            // With more than one respin counter, an engine whose counter is inactive starts no
            // reels at all. With one counter or none, every engine goes on to the sticky check.
            if (HasMultipleCounters() &&
                !IsEngineEnabledByCounter(engineIndex))
            {
                return result.ToArray();
            }

            var engine = _multiReelEngine.ReelEngines[engineIndex];
            var reSpinModeId = GetReSpinModeId();
            var modeId = _reSpinProvider.GetReSpinSlotModeId(reSpinModeId);
            // Mode engine indexes are turned into engine objects so the current engine's position
            // in that list can be found with IndexOf.
            var modeEngines = _switcherConfig
                .GetModeEngineIndexes(modeId)
                .Select(e => _multiReelEngine.ReelEngines[e])
                .ToList();

            for (var i = 0; i < engine.ReelConfig.ReelCount; i++)
            {
                // Engines listed in RedReSpinRightEngineIndexes shift their reel index by the reel
                // count, placing them in the right-hand columns of the sticky grid. With 5 reels,
                // reel 0 becomes column 5.
                var reelWithStickingIndex = _switcherConfig.RedReSpinRightEngineIndexes.Contains(engineIndex)
                ? i + engine.ReelConfig.ReelCount
                    : i;
                // The row is the engine's position in the mode list modulo the slot's line count.
                // For example, index 3 with a line count of 3 gives row 0. An engine missing from
                // the list gets IndexOf -1, and -1 % n is -1 in C#.
                if (!IsStickied(new Monosyne.Point(
                    reelWithStickingIndex,
                    modeEngines.IndexOf(engine) % _slotConfig.SlotConfig.LineCount)))
                {
                    // A reel starts only when no sticky icon sits at its column and row.
                    result.Add(i);
                }
            }

            return result.ToArray();
        }

        private bool IsStickied(Monosyne.Point position)
        {
            // On the first respin, if the previous response had free spins, sticky icons are
            // ignored and every reel is treated as free. A null previous response makes the
            // comparison false, so sticky icons apply.
            var icons = _spinResponseProvider.Previous?.TotalFreeSpinCount > 0 && _isFirstReSpin.IsSatisfied()
                ? new List<Slot336CashIconInfo>()
                : _stickyIconsProvider.GetStickyIcons();
            // The match uses X and Y only; any icon at that cell marks the reel as stickied.
            return icons
                .Any(x => x.Position.X == position.X && x.Position.Y == position.Y);
        }

        private void GetJackpotPanelAnticipationAction()
        {
            var reSpinModeId = GetReSpinModeId();
            var modeId = _reSpinProvider.GetReSpinSlotModeId(reSpinModeId);
            // Gathers the starting reels of every engine in the mode into one flat list. Its
            // length is the total number of reels about to spin across those engines.
            var dims = _switcherConfig.SlotModeEngineIndexes[modeId]
            .Select(i => GetStartingReels(i))
            .SelectMany(i => i)
            .ToList();

            // Exactly one spinning reel enables the Grand anticipation. For example, engines with
            // 0 and 1 free reels give a count of 1. A count of zero or more than one enables
            // nothing here.
            if (dims.Count == 1)
            {
                _socialJackpotItemWinAggregator
                    .GetAnticipationController(NamedJackpot.Grand)
                    .Enable();

                // When there is a current spin response, its flag decides; otherwise the
                // start-game response's flag does. Major8 anticipation is added only for respins
                // entered from free spins.
                if (_spinResponseProvider.Current?.IsReSpinFromFreeSpin ?? _startGameResponseProvider.Current.IsReSpinFromFreeSpin)
                {
                    _socialJackpotItemWinAggregator
                        .GetAnticipationController(NamedJackpot.Major8)
                        .Enable();
                }
            }
        }

        private int GetReSpinModeId()
        {
            // Requires a current start-game response whenever the spin provider has no current
            // response.
            return _spinResponseProvider.Current?.ReSpinModeId ?? _startGameResponseProvider.Current.ReSpinModeId;
        }

        private bool IsEngineEnabledByCounter(int engineIndex)
        {
            // Counters are read from the same response source as the mode id.
            var counters = _spinResponseProvider.Current != null
                ? _spinResponseProvider.Current.ReSpinCounters.Counters
                : _startGameResponseProvider.Current.ReSpinCounters.Counters;
            // Takes the key of the first counter mapping that contains this engine. If no mapping
            // contains it, FirstOrDefault returns a default pair, and that pair's default key is
            // used.
            var counterIndex = _switcherConfig.SlotCounterEngineIndexes
                .FirstOrDefault(x => x.Value.Contains(engineIndex)).Key;

            // If no counter has that id, the engine counts as active, so it keeps spinning.
            return counters.FirstOrDefault(x => x.Id == counterIndex)?.IsActive ?? true;
        }

        private bool HasMultipleCounters()
        {
            var counters = _spinResponseProvider.Current != null
                ? _spinResponseProvider.Current.ReSpinCounters.Counters
                : _startGameResponseProvider.Current.ReSpinCounters.Counters;

            // A count above one turns on the per-counter filter in GetStartingReels.
            return counters.Count > 1;
        }
    }
}
