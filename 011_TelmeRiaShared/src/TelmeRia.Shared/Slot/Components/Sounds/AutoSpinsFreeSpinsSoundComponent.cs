/*
 * Routes auto spin, free spin, re-spin and bonus events to three looping sounds found by name in
 * the sounds scene. Each loop is driven by posting a "sound" or "fade_out" state machine event to
 * its node. IsFreeSpins and IsRespin record which mode is active, so an auto spin start, resume or
 * play request does not bring the auto spins loop back over them. When a re-spin or a bonus ends,
 * the loop to resume is chosen in order: free spins first, then auto spins if the state listener
 * reports them running. When free spins end, only the auto spins loop is considered.
 */
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot;
using TelmeRia.Slot.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using AutoSpinEvents = TelmeRia.Slot.Events.AutoSpinEvents;
using FreeSpins = TelmeRia.Core.EventArgs.FreeSpins;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Shared.Slot.SlotCommon
{
    /// <summary>
    /// Plays the background loops of the slot: one while auto spins run, one during free spins and one during
    /// re-spins. Free spins and re-spins take the place of the auto spins loop, which comes back when they end.
    /// </summary>
    public class AutoSpinsFreeSpinsSoundComponent : ListenerSlotComponent,
        IListener<AutoSpinEvents.Start>,
        IListener<AutoSpinEvents.Resume>,
        IListener<AutoSpinEvents.End>,
        IListener<AutoSpinEvents.PlaySound>,
        IListener<FreeSpins.Started>,
        IListener<FreeSpins.Recovery>,
        IListener<FreeSpins.Ended>,
        IListener<RespinEvents.Start>,
        IListener<RespinEvents.End>,
        IListener<SlotEvents.BonusFinished>
    {
        /// <summary>
        /// Asked whether auto spins are running when free spins, re-spins or a bonus finish.
        /// </summary>
        protected readonly SlotStateListenerComponent _stateListener;
        /// <summary>
        /// Event names posted to each sound node's state machine: the first starts its loop, the
        /// second fades it out.
        /// </summary>
        protected readonly string _playSoundState = "sound";
        protected readonly string _stopSoundState = "fade_out";

        private readonly string _freeSpinSoundName;
        private readonly string _autoSpinSoundName;
        private readonly string _respinSoundName;

        private ControlNode _freeSpinSound;
        private ControlNode _autoSpinSound;
        private ControlNode _respinSound;

        public AutoSpinsFreeSpinsSoundComponent(SlotStateListenerComponent stateListener,
            string freeSpinSoundName = "free_spins_bg", string autoSpinSoundName = "reels_spin_1",
            string respinSoundName = "respin_background")
        {
            _stateListener = stateListener;
            _freeSpinSoundName = freeSpinSoundName;
            _autoSpinSoundName = autoSpinSoundName;
            _respinSoundName = respinSoundName;
        }

        protected bool IsFreeSpins { get; private set; }

        protected bool IsRespin { get; private set; }

        public override void Initialize()
        {
            base.Initialize();
            // A sound missing from the scene leaves its field null. Every Play or Stop on it then
            // does nothing, because of the ?. calls.
            _freeSpinSound = MachineEnvironment.SoundsScene.BfSearch<ControlNode>(_freeSpinSoundName);
            _autoSpinSound = MachineEnvironment.SoundsScene.BfSearch<ControlNode>(_autoSpinSoundName);
            _respinSound = MachineEnvironment.SoundsScene.BfSearch<ControlNode>(_respinSoundName);
        }

        public void Handle(AutoSpinEvents.Start message)
        {
            if (!IsFreeSpins && !IsRespin)
                PlayAutoSpinSound();
        }

        public void Handle(AutoSpinEvents.Resume message)
        {
            if (!IsFreeSpins && !IsRespin)
                PlayAutoSpinSound();
        }

        public void Handle(AutoSpinEvents.End message)
        {
            StopAutoSpinSound();
        }

        public virtual void Handle(AutoSpinEvents.PlaySound message)
        {
            if (!IsFreeSpins && !IsRespin)
                PlayAutoSpinSound();
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Bonus.Exited is attached with += alongside the base subscriptions and detached in
            // Unsubscribe.
            GameStateMachine.Bonus.Exited += OnBonusExited;
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
            // Guards against an unset GameStateMachine when detaching.
            if (GameStateMachine != null)
                GameStateMachine.Bonus.Exited -= OnBonusExited;
        }

        /// <summary>When the bonus game ends; the loops come back on <see cref="SlotEvents.BonusFinished"/>.</summary>
        protected virtual void OnBonusExited()
        {
        }

        public void Handle(FreeSpins.Started message)
        {
            StartFreeSpinsSound(message.FreeSpinModeId);
        }

        public void Handle(FreeSpins.Recovery message)
        {
            StartFreeSpinsSound(message.FreeSpinModeId);
        }

        public void Handle(FreeSpins.Ended message)
        {
            // The flag is cleared first so that later auto spin events may play their loop again.
            IsFreeSpins = false;
            StopFreeSpinsBgSound();
            // Auto spins resume only if the state listener still reports them running.
            if (_stateListener.IsAutoSpins)
                PlayAutoSpinSound();
        }

        public void Handle(RespinEvents.Start message)
        {
            StopAutoSpinSound();
            // The free spins loop fades out but IsFreeSpins stays true, so RespinEvents.End brings
            // that loop back.
            if (IsFreeSpins)
                _freeSpinSound?.PostStateMachineEvent(_stopSoundState);
            IsRespin = true;
            PlayRespinSound();
        }

        public void Handle(RespinEvents.End message)
        {
            StopRespinBgSound();
            // Example: a re-spin inside free spins ends and the free spins loop resumes. Outside
            // free spins with auto spins on, the auto spin loop resumes; otherwise nothing plays.
            if (IsFreeSpins)
                PlayFreeSpinsBgSound();
            else if (_stateListener.IsAutoSpins)
                PlayAutoSpinSound();
        }

        public virtual void Handle(SlotEvents.BonusFinished message)
        {
            if (IsFreeSpins)
                PlayFreeSpinsBgSound();
            else if (_stateListener.IsAutoSpins)
                PlayAutoSpinSound();
        }

        /// <summary>
        /// Shared by Started and Recovery, so a recovered free spins round gets the same sounds as
        /// a fresh one. The auto spin loop fades first so both never play together.
        /// </summary>
        public virtual void StartFreeSpinsSound(int freeSpinModeId = 0)
        {
            StopAutoSpinSound();
            IsFreeSpins = true;
            PlayFreeSpinsBgSound();
        }

        protected void PlayFreeSpinsBgSound()
        {
            _freeSpinSound?.PostStateMachineEvent(_playSoundState);
        }

        protected virtual void StopFreeSpinsBgSound()
        {
            _freeSpinSound?.PostStateMachineEvent(_stopSoundState);
        }

        protected void PlayAutoSpinSound()
        {
            _autoSpinSound?.PostStateMachineEvent(_playSoundState);
        }

        protected void StopAutoSpinSound()
        {
            _autoSpinSound?.PostStateMachineEvent(_stopSoundState);
        }

        protected virtual void PlayRespinSound()
        {
            _respinSound?.PostStateMachineEvent(_playSoundState);
        }

        protected virtual void StopRespinSound()
        {
            _respinSound?.PostStateMachineEvent(_stopSoundState);
        }

        /// <summary>
        /// Unlike StopRespinSound, this also clears IsRespin; RespinEvents.End calls this one.
        /// </summary>
        protected void StopRespinBgSound()
        {
            IsRespin = false;
            StopRespinSound();
        }
    }
}
