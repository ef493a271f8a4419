/*
 * Adds a sound, played after the modal popup closes, to the dynamic paytable controller. The base
 * OnStart calls OnPopupClosed once the show returns, and this override plays the sound node found
 * in the slot scene by CloseSoundId.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Popups.Paytable.V3;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Shared.Popups.Paytable
{
    /// <summary>
    /// The dynamic paytable popup, with the slot scene's popup close sound played when it is closed.
    /// </summary>
    public class DynamicPaytablePopupWithCloseSoundController<TPopup> : DynamicPaytablePopupController<TPopup>
        where TPopup : DynamicPaytablePopup
    {
        private const string CloseSoundId = "sound_popup_close";

        private readonly Lazy<SoundPlayerNode> _closeSoundNode;

        public DynamicPaytablePopupWithCloseSoundController(IStartGameResponseProvider startGameResponseProvider,
            IResponseProvider<SpinResponse> spinResponseProvider, ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder, ISlotSceneProvider slotSceneProvider)
            : base(startGameResponseProvider, spinResponseProvider, slotUiControlFactory, stageHolder)
        {
            // Lazy defers the slot scene lookup until the first close, so it does not run at
            // construction, and it reuses the node it found on later closes.
            _closeSoundNode = new Lazy<SoundPlayerNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(CloseSoundId).GetSound());
        }

        protected override void OnPopupClosed()
        {
            // Nothing plays when GetSound yields null.
            _closeSoundNode.Value?.PlaySound();
        }
    }
}
