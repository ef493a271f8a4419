/*
 * Plays the anticipation animation on a stopped symbol of a chosen reel engine together with that
 * symbol's configured sound. Both actions start in one parallel action on the frame pulse, and the
 * resulting task is returned for the caller to await.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using TelmeRia.Core.Actions;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons
{
    internal class Slot339ReSpinLandingIconAnimator
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IFramePulse _framePulse;
        private readonly Slot339StickyIconsHolder _iconsHolder;
        private readonly Slot339IconsConfig _iconsConfig;
        private readonly TelmeRia.Slot.Footer.ISpinStopFooter _footer;
        private readonly Shared.Managers.GameFeatureManager _betManager;

        public Slot339ReSpinLandingIconAnimator(
            IMultiReelEngine multiReelEngine, IFramePulse framePulse,
                Slot339StickyIconsHolder iconsHolder,
                 Slot339IconsConfig iconsConfig,
                 TelmeRia.Slot.Footer.ISpinStopFooter footer,
                 Shared.Managers.GameFeatureManager betManager
            )
        {
            _multiReelEngine = multiReelEngine;
            _framePulse = framePulse;
            _iconsHolder = iconsHolder;
            _iconsConfig = iconsConfig;
            _footer = footer;
            _betManager = betManager;
        }

        public Task RunIconAnticipationAsync(int engineIndex, int reelIndex, CancellationToken token)
        {
            var engine = _multiReelEngine.ReelEngines[engineIndex];
            // Row 0 of the force-stopped reel is the symbol being anticipated.
            var entity = engine.GetForceStopedEntity(reelIndex, 0);
            var iconIndex = engine.GetIconIndex(entity);
            // The sound is looked up by the drawable index of that same entity, so it matches the
            // animated symbol.
            var icon = engine.IconModel.GetIconSound(iconIndex.DrawableIndex);
            // The token reaches only the animation; the sound action is started without it.
            return _framePulse.StartActionAsync(new ParallelInterval(
                new LazyTaskAction(t => engine.StartAnimationAsync(entity, "anticipation", token), token),
                new Actions.Sounds.PlaySoundAction(icon))
            );
        }
    }
}
