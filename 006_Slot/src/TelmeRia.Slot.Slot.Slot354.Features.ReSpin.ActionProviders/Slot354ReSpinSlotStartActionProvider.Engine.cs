/*
 * Builds the start action for one engine of a multi-engine re-spin. It uses that engine's own reel
 * engine, line renderer and regular spin config, all picked by engineIndex.
 */
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using Monosyne.Actions.Interval;
using TelmeRia.Slot.Actions;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin.ActionProviders
{
    public partial class Slot354ReSpinSlotStartActionProvider
    {
        // one engine's re-spin start: its lines cleared, then the reels that hold no sticky icon start spinning
        // (as Slot367ReSpinSlotStartActionProvider)
        private AbstractIntervalAction GetSingleEngineAction(int engineIndex)
        {
            // engineIndex must be valid for GameConfigs, ReelEngines and MultiLinesRenderObjects
            // alike, since each is indexed with it.
            var spinConfig = this._gameConfig.GameConfigs[engineIndex].RegularSpinConfig;

            // Only the reels that GetStartingReels returns are started, in parallel with a delay
            // between them. Each reel spins up with the config's acceleration duration and spin
            // speed, and the action then waits for that reel to be accelerated.
            return new SlotStartActionBuilder(
                    this._multiReelEngine.ReelEngines[engineIndex],
                    this._soundModel,
                    this._linesObject.MultiLinesRenderObjects[engineIndex],
                    spinConfig)
                .AddClearLines()
                .AddExactReelsStart(this.GetStartingReels(engineIndex),
                    (b, i) => b.AddStartSpin(spinConfig.AccelerationDuration, spinConfig.SpinSpeed, 1)
                        .AddWaitReelAccelerated(),
                    BuildType.ParallelWithDelay)
                .Build();
        }
    }
}
