/*
 * Worker that plays reel nudges on the reel engine chosen by the config's
 * HereBeMonstersEngineIndex. It builds a single stop action for that engine. For each reel, the
 * nudging data provider is asked for data, and when data exists the reel is nudged by its offset,
 * tape and velocity, then waits for the reel to stop. Reels without data get no nudge step, and
 * the whole action runs on the frame pulse under the worker's token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Nudging;
using TelmeRia.Slot.Slot.Slot310.Configs;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Nudging;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Worker
{
    [WorkerFor(nameof(Slot310NudgeWorker))]
    [Transient]
    public class Slot310NudgeWorker: IWorker
    {
        private readonly Slot310FreeSpinsConfig _freeSpinsConfig;
        private readonly Slot310NudgingDataProvider _nudgingDataProvider;
        private readonly IMultiReelEngine _reelEngines;
        private readonly Core.Sounds.IReelSoundModel _soundModel;
        private readonly IFramePulse _framePulse;

        public Slot310NudgeWorker(
            Slot310FreeSpinsConfig freeSpinsConfig,
            Slot310NudgingDataProvider nudgingDataProvider,
            IMultiReelEngine reelEngines,
            Core.Sounds.IReelSoundModel soundModel,
            IFramePulse framePulse
        )
        {
            _freeSpinsConfig = freeSpinsConfig;
            _nudgingDataProvider = nudgingDataProvider;
            _reelEngines = reelEngines;
            _soundModel = soundModel;
            _framePulse = framePulse;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The task from StartActionSafeAsync is returned directly, so the caller's await
            // covers the whole nudge action.
            return _framePulse.StartActionSafeAsync(GetNudgeAction(token), token);
        }

        private AbstractIntervalAction GetNudgeAction(CancellationToken token)
        {
            return new SlotStopActionBuilder(
                _reelEngines.ReelEngines[_freeSpinsConfig.HereBeMonstersEngineIndex], _soundModel)
                .AddReelStopAction((b, i) =>
                {
                    // With BuildType.All the callback is invoked per reel with that reel's builder
                    // and index. GetReelNudgeAction returns nothing and adds its steps to the
                    // builder directly.
                    GetReelNudgeAction(b, i, token);
                }, BuildType.All)
                .Build();
        }
        
        private void GetReelNudgeAction(SingleReelStopActionBuilder builder, int reelIndex, CancellationToken token)
        {
            var data = _nudgingDataProvider.GetReelNudgingData(reelIndex);

            // A null result means this reel has no nudge, so its builder gets no nudging step.
            if (data is null) { return; }

            // AddWaitReelStop follows the nudge so the reel's part of the action lasts until the
            // reel has stopped.
            builder.AddReelNudging(reelIndex, data.Offset, data.WinTape, data.Velocity, token).AddWaitReelStop();
        }
    }
}
