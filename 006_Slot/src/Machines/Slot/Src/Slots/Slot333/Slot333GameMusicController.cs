/*
 * Switches the game's looped background tracks as auto-spin and respin start and end events
 * arrive, and plays one-shot effect sounds for other components. The constructor registers the
 * instance with the event aggregator, and Dispose removes that registration. All sounds are looked
 * up by node ID in the sound scene on first use, not at construction. Before a new loop starts,
 * StopAllMusic stops whichever of the base, free-spins and respin tracks is playing or about to
 * start. Which track follows a respin depends on whether free spins are active and whether
 * auto-spins are still running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.AudioPlayers;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils.Machines;
using XLog;
using AutoSpinEnd = TelmeRia.Slot.Events.AutoSpinEvents.End;
using AutoSpinStart = TelmeRia.Slot.Events.AutoSpinEvents.Start;
using RespinEnd = TelmeRia.Slot.Events.RespinEvents.End;
using RespinStart = TelmeRia.Slot.Events.RespinEvents.Start;

namespace TelmeRia.Slot.Slot.Slot333
{
    public class Slot333GameMusicController :
  IListener<AutoSpinEnd>,
  IListener<AutoSpinStart>,
  IListener<RespinEnd>,
  IListener<RespinStart>,
  IDisposable
    {
        /// <summary>
        /// Only StopAllMusic writes to this logger, and it logs only the exception message.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot333GameMusicController), (LogConfig)null);
        private readonly IFramePulse _framePulse;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Each Lazy resolves its sound node on first Value, so the sound scene only has to hold
        /// the node by the time the sound is first played or stopped.
        /// </summary>
        private readonly Lazy<SoundPlayerNode> _stickyIconSound;
        private readonly Lazy<SoundPlayerNode> _flyParticleSound;
        private readonly Lazy<SoundPlayerNode> _baseGameMusic;
        private readonly Lazy<SoundPlayerNode> _freeSpinsMusic;
        private readonly Lazy<SoundPlayerNode> _reSpinsMusic;
        /// <summary>
        /// Holds only the three looped tracks, so StopAllMusic never cuts the sticky-icon or
        /// fly-particle one-shots. Reading it forces all three track lookups at once.
        /// </summary>
        private readonly Lazy<List<SoundPlayerNode>> _allMusic;
        /// <summary>
        /// These IDs are read inside the lazy factories, so a change only takes effect if it
        /// happens before that sound's first Value.
        /// </summary>
        private string StickyIconMusicName = "icon_special_moon";
        private string FlyParticleMusicName = "respin_win_box";
        private string BaseGameMusicName = "reels_spin_1";
        private string FSMusicName = "free_spins_music";
        private string RespinMusicName = "respins_music";
        /// <summary>
        /// The detector is created here rather than injected, so free-spins detection does not
        /// depend on the container.
        /// </summary>
        private readonly IActivityEngineDetector _freeSpinsDetector = (IActivityEngineDetector)new FreeSpinsActivityEngineDetector();
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly SlotStateListenerComponent _stateListener;

        /// <summary>
        /// Re-evaluated on every read against the current and previous spin responses, with no view
        /// reels passed.
        /// </summary>
        protected bool IsFreeSpins => this._freeSpinsDetector.IsActive((List<List<int>>)null, this._responseProvider.Current, this._responseProvider.Previous);

        public Slot333GameMusicController(
      IFramePulse framePulse,
      ISlotSceneProvider sceneProvider,
      IEventAggregator eventAggregator,
      IResponseProvider<SpinResponse> responseProvider,
      SlotStateListenerComponent stateListener)
        {
            this._framePulse = framePulse;
            this._eventAggregator = eventAggregator;
            this._responseProvider = responseProvider;
            this._stateListener = stateListener;
            // Registration happens in the constructor, so handlers can run from construction until
            // Dispose.
            this._eventAggregator.AddListener(this, null);
            this._stickyIconSound = new Lazy<SoundPlayerNode>((Func<SoundPlayerNode>)(() => sceneProvider.SoundScene.FindById<AbstractNode>(this.StickyIconMusicName).GetSound()));
            this._flyParticleSound = new Lazy<SoundPlayerNode>((Func<SoundPlayerNode>)(() => sceneProvider.SoundScene.FindById<AbstractNode>(this.FlyParticleMusicName).GetSound()));
            this._baseGameMusic = new Lazy<SoundPlayerNode>((Func<SoundPlayerNode>)(() => sceneProvider.SoundScene.FindById<AbstractNode>(this.BaseGameMusicName).GetSound()));
            this._freeSpinsMusic = new Lazy<SoundPlayerNode>((Func<SoundPlayerNode>)(() => sceneProvider.SoundScene.FindById<AbstractNode>(this.FSMusicName).GetSound()));
            this._reSpinsMusic = new Lazy<SoundPlayerNode>((Func<SoundPlayerNode>)(() => sceneProvider.SoundScene.FindById<AbstractNode>(this.RespinMusicName).GetSound()));
            // This factory reads the three track Lazies, so first use of _allMusic resolves all
            // three nodes.
            this._allMusic = new Lazy<List<SoundPlayerNode>>((Func<List<SoundPlayerNode>>)(() => new List<SoundPlayerNode>()
      {
        this._baseGameMusic.Value,
        this._freeSpinsMusic.Value,
        this._reSpinsMusic.Value
      }));
        }

        /// <summary>
        /// Ending auto-spins only silences the loops; no other track is started.
        /// </summary>
        public void Handle(AutoSpinEnd message) => this.StopAllMusic();

        /// <summary>
        /// After respins, the free-spins loop resumes if free spins are active. Otherwise the base
        /// loop restarts only while auto-spins run, so a manual game stays silent.
        /// </summary>
        public void Handle(RespinEnd message)
        {
            this.StopAllMusic();
            if (this.IsFreeSpins)
            {
                this.PlayMusic(this._freeSpinsMusic.Value);
            }
            else
            {
                if (!this._stateListener.IsAutoSpins)
                    return;
                this.PlayMusic(this._baseGameMusic.Value);
            }
        }

        /// <summary>
        /// Stops any loop first, so the respin track never overlaps base or free-spins music.
        /// </summary>
        public void Handle(RespinStart message)
        {
            this.StopAllMusic();
            this.PlayMusic(this._reSpinsMusic.Value);
        }

        /// <summary>
        /// Unlike the other handlers this does not call StopAllMusic first; it just starts the base
        /// loop.
        /// </summary>
        public void Handle(AutoSpinStart message)
        {
            this.PlayMusic(this._baseGameMusic.Value);
        }

        /// <summary>
        /// Exposes the base-game node so other components can act on the same player this class
        /// loops.
        /// </summary>
        public SoundPlayerNode GetBaseGameMusic() => this._baseGameMusic.Value;

        /// <summary>
        /// Plays once without looping; the caller's token can cancel the play action.
        /// </summary>
        public async Task<bool> PlayFlyParticleMusic(CancellationToken cancelationToken) => await this.PlayMusicNoLoopAsync(this._flyParticleSound.Value, cancelationToken);

        /// <summary>
        /// Stops only the fly-particle sound, wrapped in a one-element ParallelInterval; the looped
        /// tracks are left alone.
        /// </summary>
        public async Task<bool> StopFlyParticleMusic() => await this._framePulse.StartActionSafeAsync(new ParallelInterval(new AbstractIntervalAction[1]
        {
            (AbstractIntervalAction) new StopSoundAction(this._flyParticleSound.Value)
        }));

        /// <summary>
        /// Unlike the handlers, this awaits the play action and returns its result.
        /// </summary>
        public async Task<bool> StartFSMusic()
        {
            this.StopAllMusic();
            return await this.PlayMusic(this._freeSpinsMusic.Value);
        }

        /// <summary>
        /// Same fallback as the non-free-spins branch of the RespinEnd handler: silence, unless
        /// auto-spins are running.
        /// </summary>
        public void StopFSMusic()
        {
            this.StopAllMusic();
            if (!this._stateListener.IsAutoSpins)
                return;
            this.PlayMusic(this._baseGameMusic.Value);
        }

        /// <summary>
        /// Looped playback, used for all three background tracks.
        /// </summary>
        private async Task<bool> PlayMusic(SoundPlayerNode sound) => await this._framePulse.StartActionSafeAsync(new PlaySoundLoopedAction(sound));

        private async Task<bool> PlayMusicNoLoopAsync(
      SoundPlayerNode sound,
      CancellationToken cancelationToken)
        {
            return await this._framePulse.StartActionSafeAsync(new PlaySoundAction(sound), cancelationToken);
        }

        /// <summary>
        /// Selects tracks that are Playing or SchedulingStart, so a track queued to start is
        /// stopped too. With none active, an empty ParallelInterval is started. Callers get control
        /// back at the first await, so they cannot wait for the stops to finish. Exceptions are
        /// caught and logged rather than thrown.
        /// </summary>
        public async void StopAllMusic()
        {
            try
            {
                List<StopSoundAction> stopSoundActions = this._allMusic.Value.Where<SoundPlayerNode>((Func<SoundPlayerNode, bool>)(x => x.Player.State == PlayerState.Playing || x.Player.State == PlayerState.SchedulingStart)).Select<SoundPlayerNode, StopSoundAction>((Func<SoundPlayerNode, StopSoundAction>)(x => new StopSoundAction(x))).ToList<StopSoundAction>();
                int stopResult = await this._framePulse.StartActionSafeAsync(new ParallelInterval((IReadOnlyList<AbstractIntervalAction>)stopSoundActions)) ? 1 : 0;
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("Error stopping music {0}", new object[1]
                {
                    (object) ex.Message
                });
            }
        }

        /// <summary>
        /// One-shot sound for a sticky icon appearing. Slot333StickyIconsControl passes its dispose
        /// token, so a reset does not cut it.
        /// </summary>
        public async Task<bool> PlayStickyIconAsync(CancellationToken cancelationToken) => await this.PlayMusicNoLoopAsync(this._stickyIconSound.Value, cancelationToken);

        /// <summary>
        /// Unsubscribing here stops the handlers being called after disposal.
        /// </summary>
        public void Dispose() => this._eventAggregator.RemoveListener(this);
    }
}
