/*
 * Plays the reveal animation on every cell of the current spin's view grid that holds the first
 * configured mystery icon, always on the reel engine at index 1. RevealMysteryAsync builds one
 * start-animation action per such cell and adds the mystery sound and a hold delay. It runs these
 * in parallel after an initial delay through the frame pulse. Its finally block always calls
 * StopAnimations, whether it ends by completion, early return, cancellation or error.
 * StopAnimations walks the same grid with the same icon test, so start and stop reach the same
 * cells while the current response stays the same.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.Slot.Slot390.Model;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot390.Mystery
{
    [UsedImplicitly]
    public class Slot390MysteryRevealController : ISlot390MysteryRevealController
    {
        private const string MysterySoundId = "icon_13_sound";
        /// <summary>
        /// This delay runs inside the parallel block, so that block lasts at least this long even
        /// if the animations finish sooner.
        /// </summary>
        private const int AnimationRevealDuration = 1500;
        /// <summary>
        /// This delay runs in series before the parallel block starts.
        /// </summary>
        private const int AnimationDelayDuration = 1100;

        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IResponseProvider<Slot390MaasSpinModel> _responseProvider;
        private readonly Slot390IconsConfig _iconsConfig;
        private readonly IFramePulse _framePulse;
        /// <summary>
        /// Lazy defers the sound-scene lookup to first use, so the sound scene is not touched when
        /// the controller is built.
        /// </summary>
        private readonly System.Lazy<SoundPlayerNode> _mysterySound;

        public Slot390MysteryRevealController(
            IMultiReelEngine multiReelEngine,
            IResponseProvider<Slot390MaasSpinModel> responseProvider,
            Slot390IconsConfig iconsConfig,
            IFramePulse framePulse,
            ISlotSceneProvider sceneProvider
        )
        {
            _multiReelEngine = multiReelEngine;
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
            _framePulse = framePulse;
            _mysterySound = new(() => sceneProvider.SoundScene.FindById<ControlNode>(MysterySoundId).ExtractSound());
        }

        public async Task RevealMysteryAsync(CancellationToken token)
        {
            try
            {
                var viewReels = _responseProvider.Current?.ViewReels;
                if (viewReels == null || viewReels.IsNullOrEmpty())
                {
                    return;
                }

                // This is the second engine regardless of which one is active, unlike the
                // replacer, which picks the active engine.
                var bottomReel = _multiReelEngine.ReelEngines[1];
                var actions = new List<AbstractIntervalAction>();

                viewReels.For((reels, reel, line) =>
                {
                    // Only MysteryIcons[0] is matched, and any other configured mystery ids are
                    // ignored here.
                    if (reels[reel][line] == _iconsConfig.MysteryIcons[0])
                    {
                        actions.Add(StartAnimationOnIcon(reel, line, bottomReel));
                    }
                });

                // With no mystery icon on the grid, no sound plays and nothing waits, and the
                // finally block still runs StopAnimations.
                if (actions.IsNullOrEmpty())
                {
                    return;
                }

                actions.Add(new PlaySoundAction(_mysterySound.Value));
                actions.Add(new DelayAction(AnimationRevealDuration));
                // The whole sequence takes 1100 for the lead-in plus at least 1500 for the
                // parallel block, so at least 2600 in the DelayAction's units.
                var parAction = new ParallelInterval(actions);
                // WithCancellation lets this await end as soon as the token is cancelled.
                await _framePulse.StartActionAsync(new SeriesAction(new DelayAction(AnimationDelayDuration), parAction),
                    token).WithCancellation(token);
            }
            finally
            {
                StopAnimations();
            }
        }

        public void StopAnimations()
        {
            var bottomReel = _multiReelEngine.ReelEngines[1];

            _responseProvider.Current?.ViewReels?.For((reels, reel, line) =>
            {
                if (reels[reel][line] == _iconsConfig.MysteryIcons[0])
                {
                    StopAnimationOnIcon(reel, line, bottomReel);
                }
            });
        }

        private void StopAnimationOnIcon(int reelIndex, int lineIndex, ReelEngine engine)
        {
            // The stopped entity is checked first, then the force-stopped one. If neither exists,
            // the cell is skipped silently.
            var target = engine?.GetStopedEntity(reelIndex, lineIndex);
            if (target == null)
            {
                target = engine?.GetForceStopedEntity(reelIndex, lineIndex);
            }

            if (target == null)
            {
                return;
            }

            engine.StopAnimation(target, "anim");
        }

        private AbstractIntervalAction StartAnimationOnIcon(int reelIndex, int lineIndex, ReelEngine engine)
        {
            // The lookup happens when the action runs, after the lead-in delay, not when it is
            // built, so it finds whichever entity exists at that moment.
            return new FuncIntervalAction(() =>
            {
                var target = engine?.GetStopedEntity(reelIndex, lineIndex);
                if (target == null)
                {
                    target = engine?.GetForceStopedEntity(reelIndex, lineIndex);
                }
                
                if (target == null)
                {
                    return;
                }

                engine.StartAnimation(target, "anim", null);
            }, true);
        }
    }
}
