/*
 * Plays a dedicated reel-spin sound and the free-spins sound for the one feature spin announced by
 * a PrepareForFeatureSpin message. The handlers chain in a fixed order. The message arms a
 * one-shot handler on the MakeRequest state. That handler arms a one-shot handler on the Stop
 * state. Each handler detaches itself when it fires, so a single message drives exactly one
 * play-and-stop cycle. Unsubscribe detaches both handlers in case the cycle is still pending.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot167
{
    internal class Slot167AlternativeFreeSpinsBgSoundComponent : AlternativeFreeSpinsBgSoundComponent, IListener<Slot167Events.PrepareForFeatureSpin>
    {
        private const string FeaturedSpinSoundName = "feature_reel_spin_sound";
        
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        
        private ControlNode _reelSpinSound;

        public Slot167AlternativeFreeSpinsBgSoundComponent(IGameStateMachine<SpinResponse> stateMachine, SlotStateListenerComponent stateListener,
            string freeSpinSoundNames) : base(stateListener, freeSpinSoundNames)
        {
            _stateMachine = stateMachine;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Looked up once here and reused by PlayReelsSpinSound, so Initialize must run before
            // any feature spin is handled.
            _reelSpinSound = MachineEnvironment.SoundsScene.BfSearch<ControlNode>(FeaturedSpinSoundName);
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetStop().Entered -= OnStop;
            _stateMachine.GetMakeRequest().Entering -= OnMakeRequest;
            
            base.Unsubscribe();
        }
        
        /// <summary>
        /// Arms the cycle only; nothing plays until the next request is made.
        /// </summary>
        public void Handle(Slot167Events.PrepareForFeatureSpin message)
        {
            _stateMachine.GetMakeRequest().Entering += OnMakeRequest;
        }

        private void OnMakeRequest()
        {
            // Detaching first makes this a one-shot, so later ordinary spins do not replay the
            // feature sound.
            _stateMachine.GetMakeRequest().Entering -= OnMakeRequest;
            _stateMachine.GetStop().Entered += OnStop;
            
            PlayReelsSpinSound(true);
            // sending event for triggering "play_sound" state in start free spins sound node
            // (using same sound scene as in base game)
            StartFreeSpinsSound();
        }

        private void OnStop()
        {
            // Detaches so that only the stop following the feature request ends the sound.
            _stateMachine.GetStop().Entered -= OnStop;
            PlayReelsSpinSound(false);
            // sending event for triggering "stop_sound" state in start free spins sound node
            // (using same sound scene as in base game)          
            StopFreeSpinsBgSound();
        }

        private void PlayReelsSpinSound(bool value)
        {
            if (value)
            {
                // Stop is posted before play, so a play request always follows a stop on the sound
                // node.
                _reelSpinSound.PostStateMachineEvent(_stopSoundState);
                _reelSpinSound.PostStateMachineEvent(_playSoundState);
            }
            else
            {
               _reelSpinSound.PostStateMachineEvent(_stopSoundState);
            }
        }
    }
}
