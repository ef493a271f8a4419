/*
 * Plays the free-spins background sound and the autospin sound. Whether the super or the normal
 * free-spins sound plays depends on the "IsSuperFreeSpinsMode" condition. Starting free spins
 * silences the autospin sound, and when free spins end it is restarted if autospins are still on.
 * The autospin sound node is looked up in the sound scene when it is first used, not at
 * construction.
 */
using System;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot307
{
    internal class Slot307SpinsSoundComponent : AlternativeFreeSpinsBgSoundComponent
    {
        /// <summary>
        /// These are indexes into the free-spin sounds, so freeSpinSoundNames must list the normal
        /// sound first and the super sound second.
        /// </summary>
        private const int FreeSpins = 0;
        private const int SuperFreeSpins = 1;

        private readonly Lazy<ControlNode> _autoSpinSound;
        private readonly ICondition _superFreeSpinsCondition;

        public Slot307SpinsSoundComponent(
            ISlotSceneProvider slotSceneProvider,
            IConditionProvider conditionProvider,
            SlotStateListenerComponent stateListener,
            string autoSpinSoundName,
            params string[] freeSpinSoundNames) : base(stateListener, freeSpinSoundNames)
        {
            _superFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsMode");
            // The breadth-first search runs on first access, so the sound scene only has to exist
            // by the time a sound first plays or stops.
            _autoSpinSound = new Lazy<ControlNode>(() =>
                slotSceneProvider.SoundScene.BfSearch<ControlNode>(autoSpinSoundName));
        }

        public override void PlayFreeSpinsBgSound()
        {
            if (_superFreeSpinsCondition.IsSatisfied())
            {
                _freeSpinSounds[SuperFreeSpins].PostStateMachineEvent(_playSoundState);
            }
            else
            {
                _freeSpinSounds[FreeSpins].PostStateMachineEvent(_playSoundState);
            }
        }

        protected override void OnStartFreeSpins(SpinResponse spinResponse)
        {
            // The autospin sound is stopped before the base class starts free spins, so the two
            // background sounds never overlap.
            StopAutoSpinSound();
            base.OnStartFreeSpins(spinResponse);
        }

        protected override void EndOfFreeSpinsOnExited()
        {
            if (_stateListener.IsAutoSpins)
            {
                PlayAutoSpinSound();
            }
        }

        protected override void PlayAutoSpinSound()
        {
            // Posting stop before play restarts the sound from its beginning, even if it is
            // already playing.
            _autoSpinSound.Value.PostStateMachineEvent(_stopSoundState);
            _autoSpinSound.Value.PostStateMachineEvent(_playSoundState);
        }

        protected override void StopAutoSpinSound()
        {
            _autoSpinSound.Value.PostStateMachineEvent(_stopSoundState);
        }
    }
}
