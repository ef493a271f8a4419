/*
 * Shared base type for the dynamic-asset start-slot popups, so the factories and the controller
 * can treat both layouts alike.
 */
using TelmeRia.Slot;
using Monosyne.Scene.V3;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;

namespace TelmeRia.Shared.Popups.StartSlot.DynamicAssets
{
    public abstract class BaseDynamicAssetsSlotStartPopup : PopupV3Layout<Unit>
    {
        public BaseDynamicAssetsSlotStartPopup(ContainerNode node) : base(node)
        { }
    }
}
