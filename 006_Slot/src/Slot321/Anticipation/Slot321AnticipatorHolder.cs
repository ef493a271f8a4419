/*
 * Keeps one ReelAnticipatorController per reel, keyed by reel index, and rebuilds the whole set on
 * every start. StartAllAnticipatorsAsync first ends and discards the previous controllers and
 * creates new ones for reels 0 to ReelCount-1. It then lets all of them build their anticipators
 * at the same time, starts them, and plays the character's anticipation animation if at least one
 * reel started. StopAnticipator lets a caller end a single reel early.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot321.Character;
using TelmeRia.Slot.Slot.Slot321.Config;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot321.Anticipation
{
    public class Slot321AnticipatorHolder
    {
        private readonly Slot321CharacterController _characterController;
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly IStageHolder _stageHolder;
        private readonly Slot321SlotConfig _slotConfig;

        /// <summary>
        /// Map from reel index to controller; ResetAnticipators clears and refills it, and
        /// StopAnticipator removes single entries.
        /// </summary>
        private Dictionary<int, ReelAnticipatorController> _anticipators = new Dictionary<int, ReelAnticipatorController>();

        public Slot321AnticipatorHolder(
            Slot321CharacterController characterController,
            Slot321SlotConfig slotConfig,
            IAnticipationProvider anticipationProvider,
            IStageHolder stageHolder)
        {
            _slotConfig = slotConfig;
            _anticipationProvider = anticipationProvider;
            _stageHolder = stageHolder;
            _characterController = characterController;
        }

        public async Task StartAllAnticipatorsAsync(CancellationToken token)
        {
            List<Task> tasks = new List<Task>();

            ResetAnticipators();
            foreach (var reelAnticipatorController in _anticipators.Values)
                tasks.Add( reelAnticipatorController.TryCreateAnticipatorAsync().WithCancellation(token));

            await Task.WhenAll(tasks);
            var shouldUseCharacterAnticipation = false;
            // Starting begins only after every creation task has finished, so no reel starts
            // before all are built.
            foreach (var reelAnticipatorController in _anticipators.Values)
            {
                var anticipationStarted = reelAnticipatorController.TryStartAnticipation();
                // Every controller's TryStartAnticipation is called; the flag only records whether
                // any of them returned true.
                shouldUseCharacterAnticipation |= anticipationStarted;
            }

            if (shouldUseCharacterAnticipation)
                _characterController.TryStartAnticipationAnimation();
        }

        public void StopAnticipator(int index)
        {
            // An unknown or already stopped index is ignored.
            if (_anticipators.ContainsKey(index))
            {
                _anticipators[index].TryEndAnticipation();
                _anticipators.Remove(index);
            }
        }

        private void ResetAnticipators()
        {
            StopAllAnticipators();
            InitAnticipators();
        }

        private void StopAllAnticipators()
        {
            foreach (var reelAnticipatorController in _anticipators.Values)
                reelAnticipatorController.TryEndAnticipation();

            _anticipators.Clear();
        }

        private void InitAnticipators()
        {
            // For a ReelCount of 5, this builds controllers for reels 0 through 4.
            foreach (var reelIndex in Enumerable.Range(0, _slotConfig.ReelCount))
            {
                var anticipation = new ReelAnticipationBuilder(reelIndex, BuildType.Custom);
                anticipation.Initialize(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken);
                _anticipators.Add(reelIndex, anticipation.GetBuiltController());
            }
        }
    }
}
