/*
 * Plays the win-frame sounds: one reveal sound and one coin sound for each frame level from 1 to
 * 3, each found by id in the sound scene. Each node is looked up on its first use and reused on
 * later calls.
 */
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames
{
    public class Slot369WinFramesSoundPlayer
    {
        /// <summary>
        /// Only keys 1, 2 and 3 are registered.
        /// </summary>
        private Dictionary<int, Lazy<AbstractNode>> _coinWinSoundContainer;
        private Lazy<AbstractNode> _revealSound;

        public Slot369WinFramesSoundPlayer(ISlotSceneProvider sceneProvider)
        {
            // The lambda runs on the first access to Value, and Lazy keeps the node it found for
            // later calls.
            _revealSound = new Lazy<AbstractNode>(() => ((AbstractNode)sceneProvider.SoundScene).FindById<AbstractNode>("win_frame_reveal"));
            _coinWinSoundContainer = new Dictionary<int, Lazy<AbstractNode>>();
            _coinWinSoundContainer.Add(1, new Lazy<AbstractNode>(() => ((AbstractNode)sceneProvider.SoundScene).FindById<AbstractNode>("win_frame_coins_1")));
            _coinWinSoundContainer.Add(2, new Lazy<AbstractNode>(() => ((AbstractNode)sceneProvider.SoundScene).FindById<AbstractNode>("win_frame_coins_2")));
            _coinWinSoundContainer.Add(3, new Lazy<AbstractNode>(() => ((AbstractNode)sceneProvider.SoundScene).FindById<AbstractNode>("win_frame_coins_3")));
        }

        public void PlayRewealSound()
        {
            _revealSound.Value.ExtractSound().Play();
        }

        public void PlayWinCoinSound(int level)
        {
            // A level other than 1, 2 or 3 throws KeyNotFoundException.
            _coinWinSoundContainer[level].Value.ExtractSound().Play();
        }
    }
}
