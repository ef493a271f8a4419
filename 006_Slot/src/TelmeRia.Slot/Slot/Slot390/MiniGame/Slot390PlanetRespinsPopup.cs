using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot390.MiniGame
{
    /// <summary>
    /// Slot 390's planet respins popup, shown when the mini game's pick starts the planet respins; its button closes it.
    /// </summary>
    [SlotResource("slot/popups/planet_respins/scene.object")]
    public class Slot390PlanetRespinsPopup : PopupV3Layout<Unit>
    {
        public Slot390PlanetRespinsPopup(ContainerNode node)
            : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            SubscribeCloseButtonClicked();
        }
    }
}
