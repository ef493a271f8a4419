/*
 * Drives a background sound for free spins and autospins by posting state-machine events to sound
 * nodes. Initialize resolves one ControlNode per configured name in the sounds scene captured by
 * Load, so Load must run first. Playing posts the play state only to the first node, and stopping
 * posts the stop state to every non-null node; StartFreeSpinsSound chains the two as a restart.
 * Triggers come from game-state-machine transitions, the slot state's StartGeneralFreeSpins event,
 * and aggregated messages for autospins, free-spin recovery and end, and bonuses.
 */
using System;

using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;

using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;

using Slots.Common;
using Slots.Common.Utils;
using AutoSpinEvents = TelmeRia.Slot.Events.AutoSpinEvents;

namespace TelmeRia.Slot.SlotCommon
{
    public class AlternativeCustomFreeSpinsBgSoundComponent : ListenerSlotComponent, IListener<AutoSpinEvents.End>, IListener<AutoSpinEvents.Start>, IListener<TelmeRia.Core.EventArgs.FreeSpins.Recovery>, IListener<End>, IListener<OldFreeSpins>, IListener<AutoSpinEvents.PlaySound>, IListener<AutoSpinEvents.StopSound>, IListener<SlotEvents.OnBonus>, IListener<SlotEvents.BonusFinished>
    {
        /// <summary>
        /// Fallback list of sound node names; the constructor replaces it only with a non-empty
        /// array, so an empty array keeps this single name.
        /// </summary>
        private readonly string[] _freeSpinSoundNames = new string[] { "free_spins_bg" };

        protected readonly string _stopSoundState;

        protected readonly SlotStateListenerComponent _stateListener;

        /// <summary>
        /// True during free spins or autospins; it gates both the stop on the StopToBonus
        /// transition and the restart when the Bonus state exits.
        /// </summary>
        protected bool IsAvailableState
        {
            get
            {
                return MachineEnvironment.SlotState.IsFreespins || MachineEnvironment.SlotState.IsAutospins;
            }
        }

        protected readonly string _playSoundState;

        protected GraphicsSlotGame _currentSlot;

        protected ControlNode[] _freeSpinSounds;

        /// <summary>
        /// Set by the autospin Start and End messages; this flag, not _stateListener.IsAutoSpins,
        /// decides whether bonus messages pause and resume the sound.
        /// </summary>
        protected bool IsAutoSpins;

        private ContainerNode _soundsScene;

        public AlternativeCustomFreeSpinsBgSoundComponent(SlotStateListenerComponent stateListener, string playSoundState, string stopSoundState, string[] freeSpinSoundNames)
        {
            _stateListener = stateListener;

            _playSoundState = playSoundState;

            _stopSoundState = stopSoundState;
            // A null array would throw here when Length is read.
            if (freeSpinSoundNames.Length != 0)
            {
                _freeSpinSoundNames = freeSpinSoundNames;
            }
        }

        public override void Load(LoadContext context)
        {
            _soundsScene = context.SoundsScene;

            _currentSlot = (context.GameScene as GraphicsSlotGame);
        }

        public override void Initialize()
        {
            // Node slots parallel the name list, so index 0 is always the first configured name,
            // the one PlayFreeSpinsBgSound plays.
            _freeSpinSounds = new ControlNode[_freeSpinSoundNames.Length];
            for (int i = 0; i < _freeSpinSoundNames.Length; i++)
            {
                _freeSpinSounds[i] = _soundsScene.BfSearch<ControlNode>(_freeSpinSoundNames[i]);
            }
        }

        protected virtual void EndOfFreeSpinsOnExited()
        {
            // EndOfFreeSpins.Entered has already stopped every node; the sound comes back on exit
            // only when the state listener reports autospins still running.
            if (_stateListener.IsAutoSpins)
            {
                PlayFreeSpinsBgSound();
            }
        }

        public virtual void PlayFreeSpinsBgSound()
        {
            // Only the first node is played; an empty array or a missing first node leaves the
            // sound silent.
            if (_freeSpinSounds.Length != 0)
            {
                ControlNode controlNode = _freeSpinSounds[0];
                if (controlNode == null)
                {
                    return;
                }
                controlNode.PostStateMachineEvent(_playSoundState);
            }
        }

        protected virtual void PlaySound(string soundState, int soundIndex)
        {
            // An out-of-range index falls back to the first node: with two nodes, index 2 or -1
            // posts to node 0.
            if (soundIndex < 0 || soundIndex >= _freeSpinSounds.Length)
            {
                _freeSpinSounds[0].PostStateMachineEvent(soundState);
                return;
            }
            _freeSpinSounds[soundIndex].PostStateMachineEvent(soundState);
        }

        protected virtual void StopFreeSpinsBgSound()
        {
            ControlNode[] freeSpinSounds = _freeSpinSounds;
            for (int i = 0; i < freeSpinSounds.Length; i++)
            {
                ControlNode controlNode = freeSpinSounds[i];
                if (controlNode == null)
                {
                    continue;
                }
                controlNode.PostStateMachineEvent(_stopSoundState);
            }
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Entering EndOfFreeSpins stops the sound, and exiting it may restart it for
            // autospins, so the two handlers run in that order.
            GameStateMachine.EndOfFreeSpins.Entered += StopFreeSpinsBgSound;
            GameStateMachine.EndOfFreeSpins.Exited += EndOfFreeSpinsOnExited;
            GameStateMachine.StopToBonus.Triggered += OnStopToBonusTriggered;
            GameStateMachine.Bonus.Exited += OnBonusExited;
            MachineEnvironment.SlotState.StartGeneralFreeSpins += OnStartFreeSpins;
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();

            // The state-machine handlers are detached only when a state machine is present, while
            // the slot-state handler is detached in either case.
            if (this.GameStateMachine != null)
            {
                GameStateMachine.EndOfFreeSpins.Entered -= StopFreeSpinsBgSound;
                GameStateMachine.EndOfFreeSpins.Exited -= EndOfFreeSpinsOnExited;
                GameStateMachine.StopToBonus.Triggered -= OnStopToBonusTriggered;
                GameStateMachine.Bonus.Exited -= OnBonusExited;
            }

            MachineEnvironment.SlotState.StartGeneralFreeSpins -= OnStartFreeSpins;
        }

        protected virtual void OnStartFreeSpins(SpinResponse spinResponse)
        {
            StartFreeSpinsSound(spinResponse.freeSpinModeId);
        }

        protected void OnStopToBonusTriggered(Event obj)
        {
            if (IsAvailableState)
            {
                StopFreeSpinsBgSound();
            }
        }

        protected virtual void OnBonusExited()
        {
            if (IsAvailableState)
            {
                StartFreeSpinsSound();
            }
        }

        public virtual void Handle(AutoSpinEvents.End message)
        {
            IsAutoSpins = false;
            StopAutoSpinSound();
        }

        public virtual void Handle(AutoSpinEvents.Start message)
        {
            IsAutoSpins = true;
            PlayAutoSpinSound();
        }

        public void Handle(Core.EventArgs.FreeSpins.Recovery message)
        {
            StartFreeSpinsSound(message.FreeSpinModeId);
        }

        public void Handle(End message)
        {
            StopFreeSpinsBgSound();
        }

        public void Handle(OldFreeSpins message)
        {
            StartFreeSpinsSound(message.FreeSpinModeId);
        }

        /// <summary>
        /// Receives the free-spin mode id from the recovery, old-free-spins and start paths; this
        /// implementation ignores it and does a plain restart.
        /// </summary>
        public virtual void StartFreeSpinsSound(int freeSpinModeId)
        {
            StartFreeSpinsSound();
        }

        public void StartFreeSpinsSound()
        {
            // Stopping first makes this a restart: every node gets the stop state before the first
            // node gets the play state.
            StopFreeSpinsBgSound();
            PlayFreeSpinsBgSound();
        }

        public virtual void Handle(AutoSpinEvents.PlaySound message)
        {
            PlayAutoSpinSound();
        }

        public void Handle(AutoSpinEvents.StopSound message)
        {
            StopAutoSpinSound();
        }

        protected virtual void PlayAutoSpinSound()
        {
            StartFreeSpinsSound();
        }

        protected virtual void StopAutoSpinSound()
        {
            StopFreeSpinsBgSound();
        }

        public virtual void Handle(SlotEvents.OnBonus message)
        {
            // Bonus start pauses the sound only while autospins are flagged, and BonusFinished
            // resumes it under the same flag.
            PauseAutospin();
        }

        public virtual void Handle(SlotEvents.BonusFinished message)
        {
            ResumeAutospin();
        }

        private void PauseAutospin()
        {
            if (IsAutoSpins)
            {
                StopAutoSpinSound();
            }
        }

        private void ResumeAutospin()
        {
            if (IsAutoSpins)
            {
                PlayAutoSpinSound();
            }
        }
    }
}
