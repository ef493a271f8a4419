/*
 * Plays looping background music chosen by game mode. For each game phase, the matching mode
 * holder turns the current spin response into a `Slot280GameMode`. That mode is looked up in one
 * of two configuration lists to find the sound node. Every Play method first stops all music that
 * is playing in either list and then starts the new track looped. The controller also listens for
 * the end of auto-spin, which fades out all playing music. It registers itself with the event
 * aggregator on construction and unregisters in `Dispose`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using AutoSpinEvents = TelmeRia.Slot.Events.AutoSpinEvents;

namespace TelmeRia.Slot.Slot.Slot280.Music
{
    internal class Slot280GameMusicController : IListener<AutoSpinEvents.End>, IDisposable
    {
        private readonly IFramePulse _framePulse;
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        
        private readonly Slot280BaseGameModeHolder _baseGameModeHolder;
        private readonly Slot280FreeSpinsModeHolder _freeSpinsModeHolder;
        private readonly Slot280ReSpinsModeHolder _reSpinsModeHolder;
        private readonly Slot280GameMusicConfiguration _musicConfiguration;
        
        /// <summary>
        /// Base game, free spins and re-spins all look up in this list; only super free spins uses
        /// the separate list below.
        /// </summary>
        private IReadOnlyList<Slot280GameMusicInfo> MusicByMode => _musicConfiguration.MusicByMode;
        private IReadOnlyList<Slot280GameMusicInfo> SuperFsMusicByMode => _musicConfiguration.SuperFsMusicByMode;

        public Slot280GameMusicController(IFramePulse framePulse,
            IEventAggregator eventAggregator,
            IResponseProvider<SpinResponse> responseProvider,
            Slot280BaseGameModeHolder baseGameModeHolder,
            Slot280FreeSpinsModeHolder freeSpinsModeHolder,
            Slot280ReSpinsModeHolder reSpinsModeHolder,
            Slot280GameMusicConfiguration musicConfiguration)
        {
            _framePulse = framePulse;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _baseGameModeHolder = baseGameModeHolder;
            _freeSpinsModeHolder = freeSpinsModeHolder;
            _reSpinsModeHolder = reSpinsModeHolder;
            _musicConfiguration = musicConfiguration;
            
            // Subscribing here means the aggregator keeps this instance as a listener until
            // `Dispose` removes it.
            _eventAggregator.AddListener(this);
        }


        /// <summary>
        /// Uses the holder's `CurrentMode` instead of reading the server response as the Play
        /// methods do; `First` throws `InvalidOperationException` if no entry has that mode.
        /// </summary>
        public SoundPlayerNode GetBaseGameMusic()
        {
            var mode = _baseGameModeHolder.CurrentMode;
            var result = MusicByMode.First(x => x.Mode == mode).Sound;
            
            return result;
        }
        
        public void PlayBaseGameMusic()
        {
            var serverResponse = _responseProvider.Current;
            var mode = _baseGameModeHolder.GetModeFromServerResponse(serverResponse);

            var music = MusicByMode.First(x => x.Mode == mode).Sound;
            
            // `StopAllMusic` is not awaited, but it collects the playing sounds synchronously
            // before its first await, so that list is taken before `PlayMusic` starts the new
            // track.
            StopAllMusic();
            PlayMusic(music);
        }

        public void PlayFreeSpinsMusic()
        {
            var serverResponse = _responseProvider.Current;
            var mode = _freeSpinsModeHolder.GetModeFromServerResponse(serverResponse);

            var music = MusicByMode.First(x => x.Mode == mode).Sound;
            
            StopAllMusic();
            PlayMusic(music);
        }
        
        /// <summary>
        /// The mode comes from the free-spins holder, but the sound is looked up in the super free
        /// spins list, so that list needs an entry for each mode this holder can return.
        /// </summary>
        public void PlaySuperFreeSpinsMusic()
        {
            var serverResponse = _responseProvider.Current;
            var mode = _freeSpinsModeHolder.GetModeFromServerResponse(serverResponse);

            var music = SuperFsMusicByMode.First(x => x.Mode == mode).Sound;
            
            StopAllMusic();
            PlayMusic(music);
        }
        
        public void PlayReSpinsMusic()
        {
            var serverResponse = _responseProvider.Current;
            var mode = _reSpinsModeHolder.GetModeFromServerResponse(serverResponse);

            var music = MusicByMode.First(x => x.Mode == mode).Sound;
            
            StopAllMusic();
            PlayMusic(music);
        }


        /// <summary>
        /// When auto-spin ends, all music fades out instead of stopping at once.
        /// </summary>
        public void Handle(AutoSpinEvents.End message)
        {
            StopAllMusicWithFade();
        }


        /// <summary>
        /// Because this is `async void`, callers continue at the first await and cannot await the
        /// looped playback; it runs with `CancellationToken.None`, so no token can cancel it.
        /// </summary>
        private async void PlayMusic(SoundPlayerNode sound)
        {
            var playAction = new PlaySoundLoopedAction(sound);
            await _framePulse.StartActionSafeAsync(playAction, CancellationToken.None);
        }

        /// <summary>
        /// Gathers every entry in both lists whose player state is Playing and stops them all at
        /// once in one `ParallelInterval`; when nothing is playing, the interval gets an empty
        /// list.
        /// </summary>
        public async void StopAllMusic()
        {
            var activeMusic = MusicByMode
                .Where(x => x.Sound.Player.State == Monosyne.AudioPlayers.PlayerState.Playing)
                .Concat(SuperFsMusicByMode
                    .Where(x => x.Sound.Player.State == Monosyne.AudioPlayers.PlayerState.Playing))
                .ToList();
            
            var stopActions = activeMusic.Select(x => new StopSoundAction(x.Sound)).ToList();
            await _framePulse.StartActionSafeAsync(new ParallelInterval(stopActions), CancellationToken.None);
        }

        /// <summary>
        /// Works the same way as `StopAllMusic`, but each sound gets a `FadeStopSoundAction`
        /// instead of an immediate stop.
        /// </summary>
        public async void StopAllMusicWithFade()
        {
            var activeMusic = MusicByMode
                .Where(x => x.Sound.Player.State == Monosyne.AudioPlayers.PlayerState.Playing)
                .Concat(SuperFsMusicByMode
                    .Where(x => x.Sound.Player.State == Monosyne.AudioPlayers.PlayerState.Playing))
                .ToList();
            
            var stopActions = activeMusic.Select(x => new FadeStopSoundAction(x.Sound)).ToList();
            await _framePulse.StartActionSafeAsync(new ParallelInterval(stopActions), CancellationToken.None);
        }

        public void Dispose()
        {
            _eventAggregator.RemoveListener(this);
        }
    }


    /// <summary>
    /// Pairs a game mode with a sound name; `Sound` is settable and has to be assigned before the
    /// controller's lookups read `Sound` or its `Player`.
    /// </summary>
    internal class Slot280GameMusicInfo
    {
        public Slot280GameMode Mode { get; }
        public string SoundName { get; }

        public SoundPlayerNode Sound { get; set; }

        public Slot280GameMusicInfo(Slot280GameMode mode, string soundName)
        {
            Mode = mode;
            SoundName = soundName;
        }
    }
}
