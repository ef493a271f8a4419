/*
 * Plays the social jackpot win. It first posts a "win" event to the state machine of the social_jp
 * node, found inside jackpot_4 of the scene's "jackpot" panel, and awaits it. Only then does it
 * open the Slot286 jackpot popup for the given key and await that call, with the same token.
 */
using TelmeRia.Shared.Popups;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot286.Popups.Jackpot;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.BlockingAction;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot363.Jackpot
{
    public class Slot363SocialJpController
    {
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private Lazy<ControlNode> _socialJpPanel;

        public Slot363SocialJpController(ISlotSceneProvider sceneProvider, IMachineOpenPopupManager machineOpenPopupManager)
        {
            _machineOpenPopupManager = machineOpenPopupManager;
            // The panel is looked up in the slot scene on first use, not at construction, and the
            // found node is reused afterwards.
            _socialJpPanel = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("jackpot"));
        }

        public async Task PlaySocialJpWinSequence(int key, CancellationToken token)
        {
            await _socialJpPanel.Value.FindById<ContainerNode>("jackpot_4").FindById<ControlNode>("social_jp")
                .PostStateMachineEventAsync("win", token);
            await _machineOpenPopupManager
                .OpenPopupAsync<Slot286JackpotPopupController<Slot363JackpotPopup>, Slot286JackpotDto, Unit>(new
                    Slot286JackpotDto(key), token, BlockingActionCommandType.BlockLobbyAutoClose |
                                                   BlockingActionCommandType.BlockAutoPlay |
                                                   BlockingActionCommandType.DropNonCompletableQueue,
                    false, BlockingActionSource.System);
        }
    }
}
