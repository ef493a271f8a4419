/*
 * Chooses the re-spin background loop by re-spin mode. On initialise it looks up sound nodes in
 * the sounds scene by name. The simple mode gets one loop, and the jackpot and mega jackpot modes
 * share another. Playing restarts the loop for the current response's mode, and stopping sends
 * stop to every mapped loop.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;
using Monosyne.Ext;
using Monosyne.Scene.V3;

// ReSharper disable CheckNamespace
namespace TelmeRia.Slot.Slot.Slot349.Sounds
{
    internal class Slot349AutoSpinsFreeSpinsSoundComponent : AutoSpinsFreeSpinsSoundComponent
    {
        private const string ReSpinBackgroundSoundNode = "reels_spin_3";
        private const string JackpotReSpinBackgroundSoundNode = "reels_spin_4";

        private readonly IResponseProvider<SpinResponse> _responseProvider;

        /// <summary>
        /// Keys are ReSpinMode values cast to int, so they match the response's ReSpinModeId. The
        /// map is filled once, in InitSounds.
        /// </summary>
        private Dictionary<int, ControlNode> _reSpinSounds = new Dictionary<int, ControlNode>();

        public Slot349AutoSpinsFreeSpinsSoundComponent(
            SlotStateListenerComponent stateListener,
            IResponseProvider<SpinResponse> responseProvider,
            string freeSpinSoundName = "free_spins_bg",
            string autoSpinSoundName = "reels_spin_1",
            string respinSoundName = "respin_background")
            : base(stateListener, freeSpinSoundName, autoSpinSoundName, respinSoundName)
        {
            _responseProvider = responseProvider;
        }

        public override void Initialize()
        {
            // Base initialisation runs before the sound nodes are looked up.
            base.Initialize();
            InitSounds();
        }

        protected override void PlayRespinSound()
        {
            // Sending stop and then play restarts the loop from the beginning. A mode id that is
            // not one of the three keys throws KeyNotFoundException.
            _reSpinSounds[_responseProvider.Current.ReSpinModeId].PostStateMachineEvent(_stopSoundState);
            _reSpinSounds[_responseProvider.Current.ReSpinModeId].PostStateMachineEvent(_playSoundState);
        }

        protected override void StopRespinSound()
        {
            // Jackpot and MegaJackpot map to the same node, so that node receives the stop event
            // twice.
            foreach (var sound in _reSpinSounds)
                sound.Value.PostStateMachineEvent(_stopSoundState);
        }

        private void InitSounds()
        {
            _reSpinSounds.Add((int)ReSpinMode.Simple,
                MachineEnvironment.SoundsScene.BfSearch<ControlNode>(ReSpinBackgroundSoundNode));
            // Both jackpot modes use the same node, so they play the same loop.
            _reSpinSounds.Add((int)ReSpinMode.Jackpot,
                MachineEnvironment.SoundsScene.BfSearch<ControlNode>(JackpotReSpinBackgroundSoundNode));
            _reSpinSounds.Add((int)ReSpinMode.MegaJackpot,
                MachineEnvironment.SoundsScene.BfSearch<ControlNode>(JackpotReSpinBackgroundSoundNode));
        }
    }
}
