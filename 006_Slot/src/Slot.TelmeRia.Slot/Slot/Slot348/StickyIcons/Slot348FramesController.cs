/*
 * Plays the fake-reel spin and prize-reveal animations on a group of sticky icons as one batch,
 * with sounds around them. Each sound node is found in the sound scene only when it is first used.
 * RunFakeReelsAnimationAsync spins the icons and ends with the win sound. RevealPrizeAsync then
 * shows each icon's result.
 */
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Slot.Slot348.Progress;
using Monosyne.Scene.V3;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot348.StickyIcons
{
    public class Slot348FramesController
    {
        private readonly IProgressionWinDataProvider _winDataProvider;

        /// <summary>
        /// Lazy, so the scene lookup runs on first Play or Stop, not when this controller is built.
        /// </summary>
        private readonly Lazy<SoundPlayerNode> _transitionOutSound;
        private readonly Lazy<SoundPlayerNode> _revealPrizeSound;
        private readonly Lazy<SoundPlayerNode> _spinningSound;

        public Slot348FramesController(Scene.ISlotSceneProvider sceneProvider, IProgressionWinDataProvider winDataProvider)
        {
            _winDataProvider = winDataProvider;
            _transitionOutSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<AbstractNode>("transition_scatter_sound").ExtractSound());
            _spinningSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<AbstractNode>("fakereels_spin").ExtractSound());
            _revealPrizeSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<AbstractNode>("fakereels_win").ExtractSound());
        }

        public async Task RunFakeReelsAnimationAsync(IList<Slot348StickyIconController> icons, CancellationToken token)
        {
            // ToList starts every icon's spin before the sound begins. Icons start in list order,
            // which sets the order of their fake-reel strips.
            var tasks = icons.Select(icon => icon.ToSpinTransitionAsync(token)).ToList();

            _spinningSound.Value.Play();

            try
            {
                await Task.WhenAll(tasks);
            }
            finally
            {
                // The spin sound stops even if an icon's animation is cancelled or fails. In that
                // case the exception propagates and the win sound below is skipped.
                _spinningSound.Value.Stop();
            }

            _revealPrizeSound.Value.Play();
        }

        public Task RevealPrizeAsync(IList<Slot348StickyIconController> icons, CancellationToken token)
        {
            var tasks = icons.Select(icon => icon.RevealPrizeAsync(token)).ToList();

            // With an empty list no sound plays, and WhenAll over no tasks completes at once.
            if (tasks.Count > 0)
            {
                _transitionOutSound.Value.Play();
            }

            return Task.WhenAll(tasks);
        }
    }
}
