/*
 * Runs the progressive step after a spin. It finds the flying icons on the reels, swaps each for
 * its keyless icon and sticks a flying item over each cell. Then, one icon at a time, it plays the
 * item's animation, flies it to its feature target, removes it and animates both panel kinds to
 * the current bet's progress for that feature. At the end, if any progress value equals the
 * configured maximum, the gravestone panels are disabled.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.SlotCommon.Slot276;
using TelmeRia.Slot.Slot.Slot276.Progressive.ViewControllers;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils.DebugService;
using Slots.Common.API.Model.Machine;
using Slots.Common.Helpers;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot276.Progressive
{
    public class Slot276ProgressiveController
    {
        private readonly IReelEngine _reelEngine;
        private readonly GameFeatureManager _betManager;
        private readonly ISlot276FlyingConfig _flyingConfig;
        private readonly Slot276FlyIconProvider _flyIconProvider;
        private readonly ISlot276ProgressiveConfig _progressiveConfig;
        private readonly Slot276ProgressDataProvider _progressDataProvider;
        private readonly Slot276FlyingIconsController _flyingIconsController;
        private readonly Slot276StickyIconsController _stickyIconsController;
        private readonly Slot276ProgressPanelsViewController _progressPanelsViewController;
        private readonly Slot276GravestonePanelsViewController _gravestonePanelsViewController;

        public Slot276ProgressiveController(
            IReelEngine reelEngine,
            GameFeatureManager betManager,
            ISlot276FlyingConfig flyingConfig,
            Slot276FlyIconProvider flyIconProvider,
            ISlot276ProgressiveConfig progressiveConfig,
            Slot276ProgressDataProvider progressDataProvider,
            Slot276FlyingIconsController flyingIconsController,
            Slot276StickyIconsController stickyIconsController,
            Slot276ProgressPanelsViewController progressPanelsViewController,
            Slot276GravestonePanelsViewController gravestonePanelsViewController)
        {
            _reelEngine = reelEngine;
            _betManager = betManager;
            _flyingConfig = flyingConfig;
            _flyIconProvider = flyIconProvider;
            _progressiveConfig = progressiveConfig;
            _progressDataProvider = progressDataProvider;
            _flyingIconsController = flyingIconsController;
            _stickyIconsController = stickyIconsController;
            _progressPanelsViewController = progressPanelsViewController;
            _gravestonePanelsViewController = gravestonePanelsViewController;
        }

        public async Task UpdateProgressAsync(CancellationToken token)
        {
            var iconIndices = _flyIconProvider.GetFlyIcons().ToList();
            // Each reel cell gets its keyless icon id before the sticky items are created. An icon
            // id that is missing from IconWithoutKeyIdByIconWithKeyId throws KeyNotFoundException.
            iconIndices.ForEach(i =>
                _reelEngine.SetIconId(i.Reel, i.Line,
                    _flyingConfig.IconWithoutKeyIdByIconWithKeyId[i.DrawableIndex]));
            // The items are created concurrently. The returned array keeps the order of
            // iconIndices, and that order sets the flight order below.
            var flyIcons = await _stickyIconsController.StickIconsAsync(iconIndices, token);
            
            // Progress is read once, before the loop, for the bet that is current now, and the
            // same list is reused for every icon.
            var progressByBet = _progressDataProvider.GetData().GetProgressByBetId(_betManager.BetId);
            // Icons are handled strictly in sequence. Each one awaits its animation, its flight
            // and both panel updates before the next icon starts.
            foreach (var flyIcon in flyIcons)
            {
                await flyIcon.AnimAsync(token).WithCancellation(token);                
                
                await _flyingIconsController.FlyAsync(flyIcon, token).WithCancellation(token);
                
                // The item is removed by the point it was stuck at, after its flight has finished.
                _stickyIconsController.RemoveIcon(flyIcon.CurrentPosition);
                
                // First throws if the bet's items have no entry for this feature id. With the
                // default list, only feature ids 0 to 4 are found.
                var progress = progressByBet.First(p => p.progressId == flyIcon.FeatureId).value;
                await _progressPanelsViewController.SetProgressAsync(
                    flyIcon.FeatureId, progress, token).WithCancellation(token);
                await _gravestonePanelsViewController.SetProgressAsync(
                    flyIcon.FeatureId, progress, token).WithCancellation(token);
            }

            // Checked once, after all the flights. For example, with MaxProgressSize 5, a single
            // item at value 5 disables the gravestone panels, but a value above 5 does not match.
            if (progressByBet.Any(p => p.value == _progressiveConfig.MaxProgressSize))
            {
                _gravestonePanelsViewController.Enable(false);
            }
        }
    }
}
