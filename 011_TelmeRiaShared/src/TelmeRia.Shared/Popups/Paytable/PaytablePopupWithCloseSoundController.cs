/*
 * Plays the slot scene's popup close sound after the paytable popup closes, through the base
 * OnPopupClosed hook, which runs only when a popup was actually shown.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Shared.Popups.Paytable
{
    /// <summary>
    /// The paytable popup, with the slot scene's popup close sound played when it is closed.
    /// </summary>
    public class PaytablePopupWithCloseSoundController : PaytablePopupController
    {
        private const string CloseSoundId = "sound_popup_close";

        private readonly Lazy<SoundPlayerNode> _closeSoundNode;

        public PaytablePopupWithCloseSoundController(ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder,
            ISlotSceneProvider slotSceneProvider)
            : base(slotUiControlFactory, stageHolder)
        {
            // The lookup is deferred to the first close, and its result is kept for later ones.
            _closeSoundNode = new Lazy<SoundPlayerNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(CloseSoundId).GetSound());
        }

        protected override void OnPopupClosed()
        {
            // The null check skips the sound when GetSound gives no node.
            _closeSoundNode.Value?.PlaySound();
        }
    }
}
