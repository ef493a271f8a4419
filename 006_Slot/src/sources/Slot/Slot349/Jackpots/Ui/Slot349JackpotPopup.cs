/*
 * Jackpot win popup that reuses the end-of-respins popup unchanged, tied to a resource path
 * template with two format placeholders.
 */
using Slots.Common.Scene.Resources.Slot;
using Monosyne.Scene.V3;
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SingleStructure.End;

namespace TelmeRia.Slot.Slot.Slot349.Jackpots.Ui
{
    [DynamicSlotResource("slot/popups/jackpot/win_{0}{1}.object")]
    public class Slot349JackpotPopup : EndOfReSpinsPopup
    {
        /// <summary>
        /// Hands the scene node straight to the base popup and adds nothing of its own.
        /// </summary>
        public Slot349JackpotPopup(ContainerNode node) : base(node)
        {
        }
    }
}
