/*
 * Plays short sound effects and streamed Ogg Vorbis songs by name, caching loaded resources and
 * players in dictionaries keyed by that name. Effects can be queued from any thread through
 * PreloadSound and are loaded later by Load on the game thread, while PlaySound loads anything not
 * yet cached on demand. Each song gets its own StreamingPlayer, but effect players are pooled up
 * to MaxInstances. Pause, Stop and Dispose walk those same dictionaries, and the user's
 * sounds-enabled setting drives the master volume.
 */
using Core.Events;
using Monosyne.Audio;
using Monosyne.AudioPlayers;
using Monosyne.Content;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Threading;
using Slots.Common.DeviceInfo;
using System;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace Slots.Common
{
    public class SoundManager : ISoundManager, IDisposable
    {
        /// <summary>
        /// Static, so setting it silences button clicks for every instance; only PlayButtonClick
        /// reads it.
        /// </summary>
        public static bool DisableClickSound;

        /// <summary>
        /// Default content source for PlaySound and streamed songs; Dispose disposes it, so this
        /// class owns it once constructed.
        /// </summary>
        private IContentManager _contentManager;

        private readonly UserSettings _userSettings;
        /// <summary>
        /// Songs by name; a null value is stored when the stream could not be opened, so later
        /// calls for that name do not try to open it again.
        /// </summary>
        private readonly Dictionary<string, StreamingPlayer> _songs;
        /// <summary>
        /// Loaded effects by name, filled by Load and PlaySound and emptied by Unload and Dispose;
        /// a null load result is cached as well.
        /// </summary>
        private readonly Dictionary<string, SoundResource> _sounds;
        /// <summary>
        /// Upper bound on cached effect players: with five in the pool, a sixth distinct name
        /// evicts one of them.
        /// </summary>
        private const int MaxInstances = 5;

        /// <summary>
        /// One reusable player per effect name, so replaying a name restarts its player rather than
        /// layering a second copy.
        /// </summary>
        private readonly Dictionary<string, SoundPlayer> _soundPlayers;
        /// <summary>
        /// Thread-safe queue of pending preloads, each pairing the content manager to load from
        /// with the sound name.
        /// </summary>
        private readonly ConcurrentQueue<Tuple<IContentManager, string>> _preloadQueue;

        /// <summary>
        /// Set by Pause; PlaySound reads it so that effects started while paused begin paused.
        /// </summary>
        private bool _isPaused;
        private bool _isDisposed;

        private Monosyne.Game _game;

        public SoundManager(Monosyne.Game game, IContentManager contentManager, UserSettings userSettings)
        {
            _contentManager = contentManager;
            _userSettings = userSettings;
            _songs = new Dictionary<string, StreamingPlayer>();
            _sounds = new Dictionary<string, SoundResource>();
            _preloadQueue = new ConcurrentQueue<Tuple<IContentManager, string>>();
            _soundPlayers = new Dictionary<string, SoundPlayer>();
            _game = game;

            _userSettings.SoundsEnabledChanged += UserSettingsOnSoundsEnabledChanged;
            // Applies the current setting at once, because the event only reports later changes.
            UserSettingsOnSoundsEnabledChanged(_userSettings.SoundsEnabled);
        }

        private void UserSettingsOnSoundsEnabledChanged(bool enabled)
        {
            // Sets the master output level to full or silent and leaves individual player volumes
            // untouched.
            _game.Platform.AudioDevice.MasteringVoice.Volume = enabled ? 1f : 0f;
        }

        public void Dispose()
        {
            // Detaching first means the UserSettings object no longer references this instance
            // after teardown.
            _userSettings.SoundsEnabledChanged -= UserSettingsOnSoundsEnabledChanged;
            // PlaySound checks this flag and returns null from then on.
            _isDisposed = true;
            foreach (var player in _songs.Values)
            {
                if (player == null)
                {
                    continue;
                }

                player.Stop();
                // Each song's decoder wraps the stream opened in CreateStreamedSoundInternal and
                // is disposed along with its player.
                player.Decoder?.Dispose();
                player.Dispose();
            }

            _songs.Clear();

            foreach (var player in _soundPlayers.Values)
            {
                player.Stop();
                player.Dispose();
            }

            _soundPlayers.Clear();

            foreach (var sound in _sounds.Values)
            {
                if (sound != null)
                {
                    sound.Dispose();
                }
            }

            _sounds.Clear();
            // Disposes the content manager passed to the constructor; managers handed to
            // PreloadSound are not disposed here.
            _contentManager?.Dispose();
        }

        public void Pause(bool pause)
        {
            // Only songs are paused or resumed; existing effect players keep their state, and only
            // effects started later honour the flag.
            _isPaused = pause;
            if (pause)
            {
                foreach (var player in _songs.Values)
                {
                    player?.Pause();
                }
            }
            else
            {
                foreach (var player in _songs.Values)
                {
                    player?.Resume();
                }
            }
        }

        public void PreloadSound(string name)
        {
            PreloadSound(_contentManager, name);
        }

        /// <summary>
        /// Only queues the request, so it can run on any thread; nothing is loaded until Load
        /// drains the queue.
        /// </summary>
        public void PreloadSound(IContentManager contentManager, string name)
        {
            _preloadQueue.Enqueue(new Tuple<IContentManager, string>(contentManager, name));
        }

        /// <summary>
        /// Should be called only on Game Thread !!! Synchronous
        /// </summary>
        public void Load()
        {
            // TryDequeue keeps going until the queue is empty, so requests enqueued while the loop
            // runs are loaded too.
            while (_preloadQueue.TryDequeue(out var preloadData))
            {
                // The first load of a name wins; a later request for the same name with a
                // different content manager is skipped.
                if (_sounds.ContainsKey(preloadData.Item2))
                {
                    continue;
                }
                _sounds[preloadData.Item2] = preloadData.Item1.Load<SoundResource>(GetFileName(preloadData.Item2));
            }
        }

        /// <summary>
        /// Should be called only on Game Thread !!! Synchronous
        /// </summary>
        /// <param name="name"></param>
        public void Unload(string name)
        {
            // Unknown names are ignored; a pooled player still holding this resource stays in
            // _soundPlayers.
            if (!_sounds.TryGetValue(name, out var sound))
            {
                return;
            }

            sound.Dispose();
            _sounds.Remove(name);
        }

        /// <summary>
        /// Returns the cached player for name after stopping it, or creates a new one, evicting
        /// another when the pool is full.
        /// </summary>
        private SoundPlayer GetSoundPlayer(string name, SoundResource sound)
        {
            if (_soundPlayers.TryGetValue(name, out var soundPlayer))
            {
                soundPlayer.Stop();
                return soundPlayer;
            }

            if (_soundPlayers.Count >= MaxInstances)
            {
                // Evicts whichever entry the dictionary enumerates last and disposes it, so a
                // player returned to a caller earlier may be disposed here.
                var playerToDispose = _soundPlayers.Last();
                _soundPlayers.Remove(playerToDispose.Key);
                playerToDispose.Value.Dispose();
            }

            // A new player binds to the resource given now; a cached player keeps the resource it
            // was created with.
            _soundPlayers[name] = new SoundPlayer(_game.AudioSupport, _game.Platform.GameThreadEnvironment)
            {
                SoundResource = sound,
            };

            return _soundPlayers[name];
        }

        /// <summary>
        /// Should be called only on Game Thread !!! Synchronous
        /// </summary>
        public SoundPlayer PlaySound(string name, bool looped = false)
        {
            // After Dispose, every call returns null.
            if (_isDisposed)
            {
                return null;
            }
            SoundResource sound = null;
            if (!_sounds.TryGetValue(name, out sound))
            {
                // Not preloaded: loaded synchronously from the default content manager and cached
                // even when the result is null.
                sound = _contentManager.Load<SoundResource>(GetFileName(name));
                _sounds.Add(name, sound);
            }

            if (sound == null)
            {
                return null;
            }

            var player = GetSoundPlayer(name, sound);
            player.Looping = looped;

            // Playing and then pausing at once leaves the effect in the paused state; Pause(false)
            // resumes songs only, so resuming this player is up to the caller.
            if (_isPaused)
            {
                player.Play();
                player.Pause();
            }
            else
            {
                player.Play();
            }

            return player;
        }

        /// <summary>
        /// Can be called from any thread. Returns initialized song.
        /// </summary>
        public StreamingPlayer PlayStreamedSound(string name, bool looped = false)
        {
            return PlayStreamedSoundInternal(name, looped);
        }

        /// <summary>
        /// Should be called only from background thread.
        /// </summary>
        private StreamingPlayer PlayStreamedSoundInternal(string name, bool looped)
        {
            StreamingPlayer player = null;
            // Reuses the player cached for this name, or creates and caches one on first use, even
            // when creation returns null.
            if (!_songs.TryGetValue(name, out player))
            {
                player = CreateStreamedSoundInternal(name);
                _songs.Add(name, player);
            }

            if (player == null)
            {
                return null;
            }

            // hot fix for exception on native side, need to investigate why it's called when we try to start audio  after scene loading
            player.Stop();

            // Looping is set on every call, so for a shared player the latest caller's flag wins.
            player.Looping = looped;
            player.Play();

            return player;
        }

        /// <summary>
        /// Can be called from any thread.
        /// </summary>
        /// <param name="name"></param>
        public void StopStreamedSound(string name)
        {
            StreamingPlayer player = null;
            // Unknown names and names whose stream failed to open are ignored.
            if (_songs.TryGetValue(name, out player))
            {
                if (player != null)
                {
                    player.Stop();
                }
            }
        }

        /// <summary>
        /// Should be called only from game thread.
        /// </summary>
        public void Stop()
        {
            StopSongs();
            StopSounds();
        }

        /// <summary>
        /// Should be called only from game thread. StreamingSound will be Stop,
        /// so you can call PlayStreamedSound for this song. Sounds will be Stop too.
        /// </summary>
        public void StopAllExceptOneSong(string name)
        {
            // When name is not a known song there is nothing to keep, so all songs stop.
            if (_songs.ContainsKey(name))
            {
                foreach (var pair in _songs)
                {
                    // Every song except the named one is stopped; null entries are skipped.
                    if (pair.Value == null
                        || pair.Key == name)
                    {
                        continue;
                    }
                    pair.Value.Stop();
                }
            }
            else
            {
                StopSongs();
            }
            // Effects stop in both branches.
            StopSounds();
        }

        private void StopSounds()
        {
            foreach (var player in _soundPlayers.Values)
            {
                player.Stop();
            }
        }

        private void StopSongs()
        {
            foreach (var player in _songs.Values)
            {
                player?.Stop();
            }
        }

        /// <summary>
        /// Should be called only from background thread.
        /// </summary>
        private StreamingPlayer CreateStreamedSoundInternal(string name)
        {
            // The path goes through GetFileName, the same mapping that effects use.
            var stream = _contentManager.OpenStream(GetFileName(name)); // Should be called only from background thread.

            if (stream == null)
            {
                return null;
            }

            // Every streamed file is decoded as Ogg Vorbis from the opened stream.
            return new StreamingPlayer(_game.AudioSupport,
                _game.Platform.GameThreadEnvironment,
                3,
                48000)
            {
                Decoder = Monosyne.Audio.Ogg.OggVorbisDecoder.CreateOggVorbisDecoder(stream, 2048)
            };
        }

        /// <summary>
        /// Should be called only from background thread.
        /// </summary>
        public StreamingPlayer CreateStreamedSound(string name)
        {
            // Unlike PlayStreamedSound, the new player is not stored in _songs, so Pause, Stop and
            // Dispose here never reach it and the caller owns it.
            return CreateStreamedSoundInternal(name);
        }

        public void Subscribe(AbstractButtonNode button)
        {
            // Each Clicked event plays the click effect; pair this with Unsubscribe so the button
            // stops holding a delegate to this manager.
            button.Clicked += PlayButtonClick;
        }

        public void Unsubscribe(AbstractButtonNode button)
        {
            button.Clicked -= PlayButtonClick;
        }

        public void Subscribe(params AbstractButtonNode[] buttons)
        {
            foreach (var button in buttons)
            {
                Subscribe(button);
            }
        }

        public void Unsubscribe(params AbstractButtonNode[] buttons)
        {
            foreach (var button in buttons)
            {
                Unsubscribe(button);
            }
        }

        public void PlayButtonClick()
        {
            // The static flag mutes clicks only; other effects still play.
            if (!DisableClickSound)
            {
                PlaySound("ButtonClick.ogg");
            }
        }

        /// <summary>
        /// Maps a logical sound name to a content path; this version returns the name unchanged,
        /// and Load, PlaySound and stream creation all go through it.
        /// </summary>
        protected virtual string GetFileName(string name)
        {
            return name;
        }
    }
}
