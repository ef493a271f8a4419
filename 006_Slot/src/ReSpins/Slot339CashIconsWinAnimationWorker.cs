/*
 * Plays the win animation for cash and giant free-spin retrigger icons found on the current view
 * reels, all at once, then waits a fixed one second on the frame pulse. During free spins each
 * icon is mapped to one of the giant reel engines, and its reel index is adjusted before the
 * animated entity is looked up. Each icon's sound plays for the length of its animation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins
{
    internal class Slot339CashIconsWinAnimationWorker : IWorker
    {
        /// <summary>
        /// Screen reel 3 maps to the last giant engine and to reel 0 within it; every other reel
        /// uses the first giant engine with its reel unchanged.
        /// </summary>
        private const int FreeSpinVisualMergedRightReelId = 3;
        private const int FreeSpinDefaultReelId = 0;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot339IconsConfig _iconsConfig;
        private readonly Monosyne.IFramePulse _framePulse;
        /// <summary>
        /// Built once in the constructor from cash icon ids followed by giant retrigger ids;
        /// duplicates are kept.
        /// </summary>
        private readonly List<int> IconsToAnimate;

        public Slot339CashIconsWinAnimationWorker(IMultiReelEngine multiReelEngine, IResponseProvider<SpinResponse> responseProvider, Slot339IconsConfig iconsConfig, Monosyne.IFramePulse framePulse)
        {
            _multiReelEngine = multiReelEngine;
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
            _framePulse = framePulse;
            IconsToAnimate = _iconsConfig.CashIconIds.Concat(_iconsConfig.GiantFreeSpinRetrigger).ToList();
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            await AnimateScatIconsAsync(token);
            await Monosyne.GameTimer.Wait(1000, _framePulse, token);
        }

        private Task AnimateScatIconsAsync(CancellationToken token)
        {
            // Task.WhenAll runs every icon's animation concurrently, so the worker resumes only
            // after the slowest one completes.
            return Task.WhenAll(GetIcons().Select(i => AnimateIcon(i, token)));
        }

        private async Task AnimateIcon(IconIndex icon, CancellationToken token)
        {
            // Icons whose id is not in the list are skipped; GetIcons already filters by the same
            // list.
            if (!IconsToAnimate.Contains(icon.DrawableIndex))
                return;
            var reelEngineIndex = 0;
            if (_responseProvider.Current.FreeSpins.Count > 0)
            {
                reelEngineIndex = GetReelEngineIndexByIcon(icon);
                // CorrectIconReelPosition changes the icon itself, so the engine index must be
                // read first: swapped, reel 3 would become 0 and the first engine would be chosen.
                CorrectIconReelPosition(icon);
            }
            var reelEngine = _multiReelEngine.ReelEngines[reelEngineIndex];
            var sound = reelEngine.IconModel.GetIconSound(icon.DrawableIndex);
            var entity = reelEngine.GetForceStopedEntity(icon.Reel, icon.Line);
            // With no sound configured for the icon, the animation runs silently.
            sound?.Player.Play();
            await reelEngine.StartAnimationAsync(entity, "anim", token);
            sound?.Player.Stop();
        }
        
        private int GetReelEngineIndexByIcon(IconIndex icon)
        {
            var reelEngineIndex = Slot339Constants.FreeSpinsGiantEngineIndexes.First();
            if (icon.Reel == FreeSpinVisualMergedRightReelId)
            {
                reelEngineIndex = Slot339Constants.FreeSpinsGiantEngineIndexes.Last();
            }

            return reelEngineIndex;
        }

        private void CorrectIconReelPosition(IconIndex icon)
        {
            if (icon.Reel == FreeSpinVisualMergedRightReelId)
            {
                icon.Reel = FreeSpinDefaultReelId;
            }
        }

        private IList<IconIndex> GetIcons()
        {
            return _responseProvider.Current.ViewReels.Find(IconsToAnimate);
        }
    }
}
