/*
 * Builds and runs two full-reel anticipators for a spin, one fed by the free-spins provider and
 * one by the frenzy provider. Starting first ends and discards any earlier anticipators and builds
 * fresh controllers. It then waits for all of them to create their visuals before starting any;
 * stopping ends each one and empties the list. The start and stop conditions tell callers, reel by
 * reel, where an anticipation begins and where it may end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Actions;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot340.Configs;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot340.Anticipation
{
    public class Slot340AnticipatorHolder
    {
        /// <summary>
        /// Reel index at which a free-spins anticipation starts, checked in
        /// GetStartAnticipationCondition.
        /// </summary>
        private const int FreeSpinsTriggerAnticipationIndex = 2;
        private readonly IAnticipationProvider _freeSpinsProvider;
        private readonly IAnticipationProvider _frenzyProvider;
        private readonly IStageHolder _stageHolder;
        private readonly Slot340SlotConfig _slotConfig;
        private readonly Slot340AnticipationConfig _anticipationConfig;
        /// <summary>
        /// Filled by InitAnticipators on every start and emptied by StopAllAnticipators, so it
        /// holds only the current spin's controllers.
        /// </summary>
        private List<ReelAnticipatorController> _anticipators = new List<ReelAnticipatorController>();

        public Slot340AnticipatorHolder(
            Slot340SlotConfig slotConfig,
            IAnticipationProvider freeSpinsProvider,
            IAnticipationProvider frenzyProvider,
            IStageHolder stageHolder,
            Slot340AnticipationConfig anticipationConfig)
        {
            _slotConfig = slotConfig;
            _freeSpinsProvider = freeSpinsProvider;
            _frenzyProvider = frenzyProvider;
            _stageHolder = stageHolder;
            _anticipationConfig = anticipationConfig;
        }

        /// <summary>
        /// True when either provider reports anticipation on the last reel, index ReelCount - 1.
        /// </summary>
        private bool HasStartAnticipation()
        {
            return _frenzyProvider.HasAnticipation(_slotConfig.ReelCount - 1) ||
                   _freeSpinsProvider.HasAnticipation(_slotConfig.ReelCount - 1);
        }

        public AbstractIntervalAction GetStartAllAnticipatorsAsyncAction()
        {
            // The cancellation token is read here, so the action is bound to the stage current
            // when it is built, not when it runs.
            return new LazyTaskAction(StartAllAnticipatorsAsync, _stageHolder.CurrentStage.StageCancellationToken);
        }

        public AbstractIntervalAction GetStopAllAnticipatorsAction()
        {
            return new FuncIntervalAction(StopAllAnticipators, true);
        }

        public async Task StartAllAnticipatorsAsync(CancellationToken token)
        {
            var tasks = new List<Task>();

            // Without this reset, each start would add two more controllers to the list and leave
            // the old ones running.
            ResetAnticipators();

            _anticipators.ForEach(anticipator =>
            {
                tasks.Add(anticipator.TryCreateAnticipatorAsync().WithCancellation(token));
            });

            // Starting waits for every creation, so all anticipators begin together; if awaiting
            // throws, none is started.
            await Task.WhenAll(tasks);

            _anticipators.ForEach(anticipator => { anticipator.TryStartAnticipation(); });
        }

        public void StopAllAnticipators()
        {
            _anticipators.ForEach(anticipator => { anticipator.TryEndAnticipation(); });
            
            _anticipators.Clear();
        }

        public bool GetStartAnticipationCondition(int reelIndex)
        {
            // With ReelCount 5, a frenzy anticipation on reel 4 makes reel 0 the start and a
            // free-spins one on reel 4 makes reel 2 the start; every other index gives false.
            var hasFrenzyStartAnticipation = reelIndex == 0 && _frenzyProvider
                .HasAnticipation(_slotConfig.ReelCount - 1);
            
            var hasFreeSpinTriggerAnticipation = reelIndex == FreeSpinsTriggerAnticipationIndex && _freeSpinsProvider
                .HasAnticipation(_slotConfig.ReelCount - 1);

            return hasFrenzyStartAnticipation || hasFreeSpinTriggerAnticipation;
        }

        public bool GetStopAnticipationCondition(int reelIndex)
        {
            if (reelIndex == _slotConfig.ReelCount - 1)
            {
                return true;
            }

            // FreeSpinsScattersOnReel needs an entry for each reel index that reaches this check.
            // Example: reel 1 with free-spins anticipation, a configured value of 1 and no result
            // icon on reel 1 returns true; reel 0 never stops here.
            if (_freeSpinsProvider.HasAnticipation(reelIndex) &&
                _anticipationConfig.FreeSpinsScattersOnReel[reelIndex] == 1)
            {
                bool hasScatterOnBigWin =
                    _freeSpinsProvider.GetAnticipationResult(reelIndex).IconsOnReels.Any(x => x.Reel == reelIndex);

                return (reelIndex != 0 && !hasScatterOnBigWin);
            }

            return false;
        }

        private void ResetAnticipators()
        {
            StopAllAnticipators();
            
            InitAnticipators();
        }

        private void InitAnticipators()
        {
            int lastReelIndex = _slotConfig.ReelCount - 1;

            // Both controllers cover a full reel at the last reel index and take the stage token
            // current at build time; the free-spins one is added first, so it is started and ended
            // before the frenzy one.
            var freeSpinsTriggerAnticipatorBuilder = new ReelAnticipationBuilder(lastReelIndex, BuildType.FullReel);
            freeSpinsTriggerAnticipatorBuilder.Initialize(_freeSpinsProvider, _stageHolder.CurrentStage.StageCancellationToken);
            _anticipators.Add(freeSpinsTriggerAnticipatorBuilder.GetBuiltController());
            
            var frenzyBigWinAnticipatorBuilder = new ReelAnticipationBuilder(lastReelIndex, BuildType.FullReel);
            frenzyBigWinAnticipatorBuilder.Initialize(_frenzyProvider, _stageHolder.CurrentStage.StageCancellationToken);
            _anticipators.Add(frenzyBigWinAnticipatorBuilder.GetBuiltController());
        }
    }
}
