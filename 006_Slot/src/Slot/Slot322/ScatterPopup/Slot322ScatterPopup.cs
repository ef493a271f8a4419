/*
 * Scatter feature selection popup that adds a free spins count to the shared selector popup.
 * OnConfigure looks up the "numm_fs" text node and writes the count into it, but only when the dto
 * is the Slot322 configuration type.
 */
using TelmeRia.Shared.Slot.ScatterGameSelector.Popup;
using TelmeRia.Shared.Slot.ScatterGameSelector.V3;
using TelmeRia.Slot.ScatterGameSelector;
using Monosyne.Scene.V3;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot322.ScatterPopup
{
    [SlotResource("slot/popups/choosefeature/bonusPopup.object")]
    public class Slot322ScatterPopup : ScatterGameSelectorPopup
    {
        private const string FreeSpinTxtId = "numm_fs";

        public Slot322ScatterPopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnConfigure(ScatterPopupConfigurationDto dto)
        {
            // A dto of any other type leaves the scene text unchanged, although the node lookup
            // still runs.
            var configurationDto = dto as Slot322ScatterPopupConfigurationDto;
            var text = _sceneObject.FindById<TextRendererNode>(FreeSpinTxtId);
            if (configurationDto != null)
                text.TextLineRenderer.Text = configurationDto.FreeSpinsCount.ToString();
        }
    }
}
