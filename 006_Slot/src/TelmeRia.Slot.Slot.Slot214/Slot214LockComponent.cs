/*
 * Locks or unlocks the slot through a Slot214LockContrloller tied to a scene node ("slot_locker"
 * by default). At game init and on every request it looks at row 0 of reel 0 and of reel 5. Icon
 * 16 on reel 0 locks side 0; otherwise icon 16 on reel 5 locks side 1; otherwise the slot is
 * unlocked. An End message always unlocks.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot214.Moving;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot214.Features
{
    internal sealed class Slot214LockComponent : ListenerSlotComponent, IListener<End>
    {
        private readonly string _sceneId;
        /// <summary>
        /// Created in Initialize and used by every handler, so Initialize must run before the state
        /// machine fires.
        /// </summary>
        private Slot214LockContrloller _locker;

        public Slot214LockComponent(string sceneId = "slot_locker")
        {
            _sceneId = sceneId;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            GameStateMachine.InitGame.ParamedEntered += OnInitGame;
            GameStateMachine.MakeRequest.ParamedEntered += OnMakeRequest;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.ParamedEntered -= OnInitGame;
                GameStateMachine.MakeRequest.ParamedEntered -= OnMakeRequest;
            }

            base.Unsubscribe();
        }

        public override void Initialize()
        {
            base.Initialize();
            _locker = new Slot214LockContrloller(MachineEnvironment.SlotScene, _sceneId);
        }

        private void OnInitGame(SpinResponse current, SpinResponse previous)
        {
            LockSlot(current);
        }

        private void OnMakeRequest(SpinResponse current, SpinResponse previous)
        {
            LockSlot(current);
        }

        private void LockSlot(SpinResponse response)
        {
            // Reel 0 is checked first, so if both reels show 16, side 0 wins. ViewReels needs at
            // least six reels for the second check.
            if (response.ViewReels[0][0] == 16)
            {
                _locker.LockSlot(0);
            }
            else if (response.ViewReels[5][0] == 16)
            {
                _locker.LockSlot(1);
            }
            else
            {
                _locker.UnlockSlot();
            }
        }

        public void Handle(End message)
        {
            _locker.UnlockSlot();
        }
    }
}
