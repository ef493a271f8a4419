/*
 * Switches the background loop between the free-spins, auto-spin and respin sounds. The Start
 * message stops whichever free-spins or auto-spin loop is running and restarts the respin loop,
 * and End stops the respin loop and resumes the loop that matches the state listener. Both
 * handlers do nothing while the current response is in a free-spin mode. Entering free-spin mode 1
 * straight from the base game asks for free-spins sound 2. The respin and auto-spin nodes are
 * looked up in Initialize, and a missing node is skipped through the null-conditional posts.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot214.Features
{
    internal class Slot214BackgroundSoundComponent : MultiFreeSpinsBgSoundComponent,
        IListener<Start>, IListener<End>, IListener<TelmeRia.Core.EventArgs.FreeSpins.Start>
    {
        /// <summary>
        /// Only two names go to the base class; "reels_spin_1" is looked up separately as the
        /// auto-spin node.
        /// </summary>
        private static readonly string[] Sounds = new[] {"reels_spin_0", "reels_spin_2"};

        private AbstractNode _respinSound;
        private AbstractNode _autospinSound;

        public Slot214BackgroundSoundComponent(SlotStateListenerComponent stateListener) : base(stateListener, Sounds)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            _respinSound = MachineEnvironment.SoundsScene.BfSearch<AbstractNode>("respin_background");
            _autospinSound = MachineEnvironment.SoundsScene.BfSearch<AbstractNode>("reels_spin_1");
        }

        protected override void PlaySound(string soundState, int soundIndex)
        {
            // Folds index 2 onto 1, so the request made for mode 1 uses the second of the two
            // names passed to the base.
            if (soundIndex == 2)
            {
                soundIndex = 1;
            }

            base.PlaySound(soundState, soundIndex);
        }

        public void Handle(Start message)
        {
            // A free-spin mode id above zero means the response belongs to a free-spin round, so
            // the background loop is left unchanged.
            if (CurrentResponse.freeSpinModeId > 0)
                return;

            if (_stateListener.IsFreeSpins)
                StopFreeSpinsBgSound();
            else if (_stateListener.IsAutoSpins)
                StopAutoSpinSound();

            PlayRespinSound();
        }

        public void Handle(End message)
        {
            if (CurrentResponse.freeSpinModeId > 0)
                return;

            StopRespinSound();

            if (_stateListener.IsFreeSpins)
                StartFreeSpinsSound(CurrentResponse.freeSpinModeId);
            else if (_stateListener.IsAutoSpins)
                PlayAutoSpinSound();
        }

        public void Handle(TelmeRia.Core.EventArgs.FreeSpins.Start message)
        {
            // Fires only when mode 1 is entered directly from a base-game response; on the first
            // spin PreviousResponse is null and nothing is played.
            if(message.FreeSpinModeId == 1 && PreviousResponse != null && PreviousResponse.freeSpinModeId == 0)
                StartFreeSpinsSound(2);
        }

        protected override void OnStartFreeSpins(SpinResponse spinResponse)
        {
            // The base free-spins start runs only when the response carries no respins.
            if (spinResponse.ReSpinCount == 0)
                base.OnStartFreeSpins(spinResponse);
        }

        protected override void PlayAutoSpinSound()
        {
            // Stopping before playing restarts the loop from its start even if it was already
            // playing.
            _autospinSound?.PostStateMachineEvent(_stopSoundState);
            _autospinSound?.PostStateMachineEvent(_playSoundState);
        }

        private void PlayRespinSound()
        {
            _respinSound?.PostStateMachineEvent(_stopSoundState);
            _respinSound?.PostStateMachineEvent(_playSoundState);
        }

        private void StopRespinSound() => _respinSound?.PostStateMachineEvent(_stopSoundState);
    }
}
