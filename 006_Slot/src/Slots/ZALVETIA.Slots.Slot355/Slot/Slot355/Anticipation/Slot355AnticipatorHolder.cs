/*
 * Holds at most one active ReelAnticipatorController for the current stage. StartAnticipatorAsync
 * ends any previous controller, builds a new one with ReelAnticipationBuilder in parallel mode,
 * awaits its creation and then starts it. HasAnticipation adds a minimum reel index on top of the
 * provider's own check. The two Get…Action methods wrap start and stop as interval actions so they
 * can run inside action sequences.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Actions;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot355.Anticipation
{
    public class Slot355AnticipatorHolder
    {
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly IStageHolder _stageHolder;
        private readonly int _minReelId;
        private ReelAnticipatorController _anticipator;

        public Slot355AnticipatorHolder(IAnticipationProvider anticipationProvider, IStageHolder stageHolder, int minReelId = 3)
        {
            _anticipationProvider = anticipationProvider;
            _stageHolder = stageHolder;
            _minReelId = minReelId;
        }

        /// <summary>
        /// With the default minReelId of 3, reel 2 returns false whatever the provider reports.
        /// </summary>
        public bool HasAnticipation(int reelIndex) => reelIndex >= _minReelId && _anticipationProvider.HasAnticipation(reelIndex);

        public AbstractIntervalAction GetStartAnticipatorAsyncAction(int reelIndex) => 
            new LazyTaskAction(token => StartAnticipatorAsync(reelIndex, token), _stageHolder.CurrentStage.StageCancellationToken);
        
        public AbstractIntervalAction GetStopAnticipatorAction() => new FuncIntervalAction(StopAnticipator, true);
        
        public async Task StartAnticipatorAsync(int reelIndex, CancellationToken token)
        {
            // The previous controller is ended before it is replaced. Without this it would be
            // dropped while still anticipating.
            StopAnticipator();
            InitAnticipator(reelIndex);
            // If the token is cancelled during this await, start is never reached. _anticipator
            // stays set, so a later StopAnticipator still ends it.
            await _anticipator.TryCreateAnticipatorAsync().WithCancellation(token);
            _anticipator.TryStartAnticipation();
        }

        public void StopAnticipator()
        {
            // Calling this with no active controller does nothing, and repeated calls are
            // harmless.
            _anticipator?.TryEndAnticipation();
            _anticipator = null;
        }

        private void InitAnticipator(int reelIndex)
        {
            var builder = new ReelAnticipationBuilder(reelIndex, BuildType.Parallel);
           // The builder uses the current stage's token, not the token passed to
           // StartAnticipatorAsync.
           builder.Initialize(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken);
            _anticipator = builder.GetBuiltController();
        }
    }
}
