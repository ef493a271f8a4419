/*
 * Plays the free-spin explosion transition for progress accumulators that are in a win state. It
 * runs only when at least one accumulator has won and the current spin response carries explosion
 * table replacements. It then waits a configured delay, switches the animation engine on and
 * handles the won accumulators one at a time. For each, it finds the positions whose replacement
 * becomes that accumulator's mapped icon and runs the background change, the coil win action and
 * the explosion animation together, followed by another delay. The finally block switches the
 * animation engine off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot355.Configs;
using TelmeRia.Slot.Slot.Slot355.Features.Background;
using TelmeRia.Slot.Slot.Slot355.Model;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot355.Features.FreeSpins
{
    public class Slot355FreeSpinsExplosionTransitionController
    {
        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly Slot355ProgressiveConfig _progressiveConfig;
        private readonly Slot355ExplosionProgressProcessor _progressProcessor;
        private readonly Slot355ReelEngineHelper _reelEngineHelper;
        private readonly IResponseProvider<Slot355MaasSpinModel> _spinResponseProvider;
        private readonly Slot355BackgroundController _backgroundController;
        private readonly IFramePulse _pulse;
        
        public Slot355FreeSpinsExplosionTransitionController(
            IList<ISlot237ProgressAccumulatorProgressData> accumulators,
            Slot355ProgressiveConfig progressiveConfig,
            Slot355ExplosionProgressProcessor progressProcessor,
            Slot355ReelEngineHelper reelEngineHelper,
            IResponseProvider<Slot355MaasSpinModel> spinResponseProvider,
            IFramePulse pulse,
            Slot355BackgroundController backgroundController)
        {
            _accumulators = accumulators;
            _progressiveConfig = progressiveConfig;
            _progressProcessor = progressProcessor;
            _reelEngineHelper = reelEngineHelper;
            _spinResponseProvider = spinResponseProvider;
            _pulse = pulse;
            _backgroundController = backgroundController;
        }

        public async Task GetTransitionAsync(CancellationToken token)
        {
            try
            {
                var wonAccumulators = _accumulators.Where(x => x.IsWinState).ToList();
                // Returning here still passes through finally, so SetAnimEngineStateAsync(false)
                // is called even when no explosion plays.
                if (!wonAccumulators.Any() || _spinResponseProvider.Current.CoilsExplosionTableReplacements is null)
                {
                    return;
                }
                
                await GameTimer.Wait(_progressiveConfig.DelayBeforeExplosion, token: token).WithCancellation(token);
                await _reelEngineHelper.SetAnimEngineStateAsync(true, token);
                var replacements = _spinResponseProvider.Current.CoilsExplosionTableReplacements.Replacements;
                foreach (var accumulator in wonAccumulators)
                {
                    // The accumulator's Index picks its entry in IconsToChestMapping, and only the
                    // first icon of that entry is matched against each replacement's toIcon.
                    var replacedIconId = _progressiveConfig.IconsToChestMapping[accumulator.Index].First();
                    // Each matching replacement key becomes a view index through
                    // ViewReels.GetIndex. An accumulator with no matching replacement is skipped,
                    // along with its win action and its after-explosion delay.
                    var fakeWildPositions = replacements
                        .Where(x => x.Value.toIcon == replacedIconId)
                        .Select(x => _spinResponseProvider.Current.ViewReels.GetIndex(x.Key)).ToList();
                    if (fakeWildPositions.IsNullOrEmpty())
                    {
                        continue;
                    }

                    await Task.WhenAll(
                            _pulse.StartActionSafeAsync(new FuncIntervalAction(() => _backgroundController.ShowFreeSpinBackground(false)), token),
                            GetCoilExplosionAsync(accumulator, token),
                            _progressProcessor.GetExplosionTransitionAsync(fakeWildPositions, replacedIconId, token))
                        .WithCancellation(token);

                    await GameTimer.Wait(_progressiveConfig.DelayAfterExplosion, token: token).WithCancellation(token);
                }
            }
            catch (OperationCanceledException) { }
            finally
            {
                // The catch above swallows cancellation, so a cancelled transition ends quietly
                // once the engine is switched off here.
                await _reelEngineHelper.SetAnimEngineStateAsync(false, token);
            }
        }
        
        /// <summary>
        /// The win action starts only while the accumulator is in a win state; otherwise a
        /// completed task takes its place in Task.WhenAll.
        /// </summary>
        private Task GetCoilExplosionAsync(ISlot237ProgressAccumulatorProgressData accumulator, CancellationToken token) => 
            !accumulator.IsWinState ? Task.CompletedTask : 
                _pulse.StartActionAsync(accumulator.GetWinAction(), token);
    }
}
