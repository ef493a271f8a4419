/*
 * Looks up the scene control with id "jackpot_4" on the first Enable or Disable call, not at
 * construction. Enable posts the "show" event to that control's state machine, and Disable posts
 * "dimmed".
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot400.Features.Jackpot
{
    public class Slot400BigMeowSocialJackpotToggleController
    {
        private const string BigMeowPanelId = "jackpot_4";
        private readonly Lazy<ControlNode> _jackpotPanel;

        public Slot400BigMeowSocialJackpotToggleController(ISlotSceneProvider slotSceneProvider)
        {
            // The lookup is deferred until first use, so the slot scene only needs to be loaded
            // before the first Enable or Disable call.
            _jackpotPanel = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(BigMeowPanelId));
        }

        public void Enable()
        {
            _jackpotPanel.Value.PostStateMachineEvent("show");
        }

        public void Disable()
        {
            _jackpotPanel.Value.PostStateMachineEvent("dimmed");
        }
    }
}
