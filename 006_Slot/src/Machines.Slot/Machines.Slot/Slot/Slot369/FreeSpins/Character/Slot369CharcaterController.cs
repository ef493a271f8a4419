/*
 * Drives the fox character by posting state-machine events to three scene nodes. Idle states go to
 * character_fox, anticipation goes to fox_BG or fox_FS, and the win goes to fox_FS. Each node is
 * looked up by id on first use rather than at construction, so the slot scene only has to exist by
 * the first call.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Character
{
    public class Slot369CharcaterController
    {
        private readonly Lazy<ControlNode> _characterControl;
        private readonly Lazy<ControlNode> _baseGameControl;
        private readonly Lazy<ControlNode> _freeSpinsControl;

        public Slot369CharcaterController(ISlotSceneProvider sceneProvider)
        {
            _characterControl = new Lazy<ControlNode>(
                () => sceneProvider.SlotScene.FindById<ControlNode>("character_fox"));

            _baseGameControl = new Lazy<ControlNode>(
                () => sceneProvider.SlotScene.FindById<ControlNode>("fox_BG"));

            _freeSpinsControl = new Lazy<ControlNode>(
                () => sceneProvider.SlotScene.FindById<ControlNode>("fox_FS"));
        }

        public void IdleForFreeSpins()
        {
            _characterControl.Value.PostStateMachineEvent("idle_fs");
        }

        public void IdleForBaseGame()
        {
            _characterControl.Value.PostStateMachineEvent("idle");
        }

        public void AnticipateBaseGame()
        {
            _baseGameControl.Value.PostStateMachineEvent("anticipation1");
        }

        public void AnticipateFreeSpins()
        {
            _freeSpinsControl.Value.PostStateMachineEvent("anticipation1");
        }

        public Task WinAsync(CancellationToken token)
        {
            _freeSpinsControl.Value.PostStateMachineEvent("win");
            // The returned task is a fixed 2000 wait on the game timer with the token, not a wait
            // on the win animation itself.
            return GameTimer.Wait(2000, null, token);
        }
    }
}
