/*
 * Builds the stop action for a re-spin across the reel engines, stopping only reels that were not
 * already held by a sticky icon. GetAction runs one builder per engine in parallel, and each
 * engine stops its chosen reels one after another. Reel positions map onto the shared grid the
 * same way as in the start provider. This class always reads the mode from the current spin
 * response, which must exist. Counter state is taken from the previous spin, or from start-game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot336.CashIcons;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;
using TelmeRia.Slot.Slot.Slot336.Providers.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Sticky;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Common;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Core.ReelsSceneObjects;
using Monosyne.Ext;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.SlotActionProviders
{
    public class Slot336ReSpinSlotStopActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// Used both as the pause after each reel stops and as the offset between engines in
        /// GetAction.
        /// </summary>
        private const int DelayPerReelStop = 100;

        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IResponseProvider<Slot336MaasSpinModel> _spinResponseProvider;
        private readonly IResponseProvider<Slot336MaasStartGameModel> _startGameResponseProvider;
        private readonly Slot336StickyIconsProvider _stickyIconsProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly Slot336SwitcherConfig _switcherConfig;
        private readonly ISlot336MaasReSpinProvider _reSpinProvider;
        private readonly ISlot336Config _slotConfig;

        private readonly ICondition _isBeginReSpinsOrRecovery;
        private readonly ICondition _isRsTriggerInFs;

        public Slot336ReSpinSlotStopActionProvider(IMultiReelEngine multiReelEngine,
            IMultiEngineResponseHolder responseHolder,
            IResponseProvider<Slot336MaasSpinModel> spinResponseProvider,
            IResponseProvider<Slot336MaasStartGameModel> startGameResponseProvider,
            IReelSoundModel soundModel,
            Slot336SwitcherConfig switcherConfig,
            ISlot336MaasReSpinProvider reSpinProvider,
            Slot336StickyIconsProvider stickyIconsProvider,
            ISlot336Config slotConfig,
            IConditionProvider conditionProvider)
        {
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _spinResponseProvider = spinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _soundModel = soundModel;
            _switcherConfig = switcherConfig;
            _reSpinProvider = reSpinProvider;
            _stickyIconsProvider = stickyIconsProvider;
            _slotConfig = slotConfig;

            _isBeginReSpinsOrRecovery =
                conditionProvider.GetCondition<ICondition>("IsBeginReSpinOrRecovery");
            _isRsTriggerInFs =
                conditionProvider.GetCondition<ICondition>("IsRsTriggerInFsFuncCondition");
        }

        /// <summary>
        /// Requires _spinResponseProvider.Current to be non-null, because the mode id is read from
        /// it without a fallback.
        /// </summary>
        private AbstractIntervalAction GetSlotStopAction(int engineIndex)
        {
            var slotModeId = _reSpinProvider.GetReSpinSlotModeId(_spinResponseProvider.Current.ReSpinModeId);
            var regularModeId = _switcherConfig.SlotModeEngineIndexes[slotModeId].First();

            if (!_switcherConfig.GetModeEngineIndexes(slotModeId).Contains(engineIndex))
            {
                return new EmptyIntervalAction();
            }

            // Each chosen reel is stopped on its reel data from
            // SubViewReels[engineIndex][reelIndex], waited on, then followed by DelayPerReelStop,
            // so reels within an engine stop in sequence.
            return new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel, BuildType.Multi)
                .AddReelStopSound()
                .AddMultipleReelsStopAction(GetStopReels(engineIndex), (sb, reelIndex) =>
                {
                    sb.AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                        .AddWaitReelStop()
                        .AddDelay(DelayPerReelStop);
                })
                .Build();
        }

        public AbstractIntervalAction GetAction()
        {
            return
                MultiEngineUtils.CreateAllEnginesParallelActionWithDelay(_multiReelEngine.ReelEngines,
                    GetSlotStopAction, DelayPerReelStop);
        }

        private int[] GetStopReels(int engineIndex)
        {
            // Local reel indexes, which also index SubViewReels for this engine.
            var stoppingReels = new List<int>();
            
            // An engine disabled by its counter stops no reels when there is more than one
            // counter.
            if (HasMultipleCounters() && !IsEngineEnabledByCounter(engineIndex))
            {
                return stoppingReels.ToArray();
            }
            
            var reelEngine = _multiReelEngine.ReelEngines[engineIndex];
            var reSpinModeId = _reSpinProvider.GetReSpinSlotModeId(_spinResponseProvider.Current.ReSpinModeId);
            var modeEngines = _switcherConfig.GetModeEngineIndexes(reSpinModeId)
                .Select(e => _multiReelEngine.ReelEngines[e])
                .ToList();

            for (int i = 0; i < reelEngine.ReelConfig.ReelCount; i++)
            {
                // Right-side red re-spin engines are shifted by ReelCount into the shared grid.
                // The row is the engine's position among the mode engines modulo LineCount, as in
                // the start provider.
                var trueReelIndex = _switcherConfig.RedReSpinRightEngineIndexes.Contains(engineIndex)
                    ? i + reelEngine.ReelConfig.ReelCount
                    : i;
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
            // When a re-spin triggers during free spins, nothing is treated as sticky, so all
            // reels of enabled engines stop.
            var currentStickyIcons = _isRsTriggerInFs.IsSatisfied()
                ? new List<Slot336CashIconInfo>()
                : _stickyIconsProvider.GetStickyIcons();
            var newStickyIcons = _stickyIconsProvider
                .GetNewStickyIcons();

            // Positions in GetNewStickyIcons are removed from the sticky set, so reels under those
            // icons still stop. Only positions that are sticky but not new are skipped.
            return currentStickyIcons.Select(x => x.Position).Except(newStickyIcons.Select(x => x.Position)).Any(x =>
                x.X == position.X && x.Y == position.Y);
        }

        private bool IsEngineEnabledByCounter(int engineIndex)
        {
            // Unlike HasMultipleCounters, this reads the previous spin's counters, and falls back
            // to start-game when there is none.
            var spinResult = _spinResponseProvider.Previous;
            var counters = spinResult != null
                ? spinResult.ReSpinCounters.Counters
                : _startGameResponseProvider.Current.ReSpinCounters.Counters;

            // A missing group gives the default key, and a missing counter counts as enabled.
            var counterIndex = _switcherConfig.SlotCounterEngineIndexes
                .FirstOrDefault(x => x.Value.Contains(engineIndex)).Key;
            return counters.
                FirstOrDefault(x => x.Id == counterIndex)?.IsActive ?? true;
        }

        private bool HasMultipleCounters()
        {
            // When the begin-or-recovery condition holds, start-game counters decide. Otherwise
            // the current spin's counters decide, so the two counter checks can read different
            // responses.
            var counters = _isBeginReSpinsOrRecovery.IsSatisfied()
                ? _startGameResponseProvider.Current.ReSpinCounters.Counters
                : _spinResponseProvider.Current.ReSpinCounters.Counters;
            return counters.Count > 1;
        }
    }
}
