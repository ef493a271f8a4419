/*
 * Plays one looped music track at a time, for the base game, free spins or re-spins, and fades
 * every track out when auto spins end. Each track is a sound player found by id in the sound scene
 * the first time it is used. Every Play method first starts the stop actions for all three tracks,
 * then starts the looped play of its own track; both run through the frame pulse. The controller
 * subscribes to the event aggregator at construction and unsubscribes in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Machines.Resources;
using AutoSpinEvents = TelmeRia.Slot.Events.AutoSpinEvents;

namespace TelmeRia.Slot.Slot.Slot305.Sounds
{
    /// <summary>
    /// The looped music of slot 305 (and the slots made on it): base game, free spins and re-spins music,
    /// one playing at a time; the music stops with a fade when the auto spins end.
    /// </summary>
    public class Slot305GameMusicController : IListener<AutoSpinEvents.End>, IDisposable
    {
        private const string BaseGameMusicName = "reels_spin";
        private const string FreeSpinsMusicName = "free_spins_bg";
        private const string ReSpinsMusicName = "re_spins_bg";

        private readonly IFramePulse _framePulse;
        private readonly IEventAggregator _eventAggregator;

        private readonly Lazy<SoundPlayerNode> _baseGameMusic;
        private readonly Lazy<SoundPlayerNode> _freeSpinsMusic;
        private readonly Lazy<SoundPlayerNode> _reSpinsMusic;

        public Slot305GameMusicController(IFramePulse framePulse, ISlotSceneProvider sceneProvider, IEventAggregator eventAggregator)
        {
            _framePulse = framePulse;
            _eventAggregator = eventAggregator;

            _baseGameMusic = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<AbstractNode>(BaseGameMusicName).GetSound());
            _freeSpinsMusic = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<AbstractNode>(FreeSpinsMusicName).GetSound());
            _reSpinsMusic = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<AbstractNode>(ReSpinsMusicName).GetSound());

            _eventAggregator.AddListener(this);
        }

        /// <summary>
        /// Reading this resolves all three lazy tracks, so the first stop looks up every track in
        /// the sound scene.
        /// </summary>
        private IEnumerable<SoundPlayerNode> AllMusic => new[] { _baseGameMusic.Value, _freeSpinsMusic.Value, _reSpinsMusic.Value };

        public SoundPlayerNode GetBaseGameMusic()
        {
            return _baseGameMusic.Value;
        }

        public void PlayBaseGameMusic()
        {
            StopAllMusic();
            PlayMusic(_baseGameMusic.Value);
        }

        public void PlayFreeSpinsMusic()
        {
            StopAllMusic();
            PlayMusic(_freeSpinsMusic.Value);
        }

        public void PlayReSpinsMusic()
        {
            StopAllMusic();
            PlayMusic(_reSpinsMusic.Value);
        }

        /// <summary>
        /// Reaches this instance through the aggregator subscription made in the constructor.
        /// </summary>
        public void Handle(AutoSpinEvents.End message)
        {
            StopAllMusicWithFade();
        }

        private async void PlayMusic(SoundPlayerNode sound)
        {
            await _framePulse.StartActionSafeAsync(new PlaySoundLoopedAction(sound), CancellationToken.None);
        }

        public async void StopAllMusic()
        {
            var stopActions = AllMusic
                .Select(x => new StopSoundAction(x))
                .ToList();
            // All three stops run side by side in one parallel interval, with no cancellation
            // token.
            await _framePulse.StartActionSafeAsync(new ParallelInterval(stopActions), CancellationToken.None);
        }

        public async void StopAllMusicWithFade()
        {
            var stopActions = AllMusic
                .Select(x => new FadeStopSoundAction(x))
                .ToList();
            // The same stops as StopAllMusic, except that each track fades out.
            await _framePulse.StartActionSafeAsync(new ParallelInterval(stopActions), CancellationToken.None);
        }

        public void Dispose()
        {
            // Removes the subscription, so auto spin end events no longer reach this instance.
            _eventAggregator.RemoveListener(this);
        }
    }
}
