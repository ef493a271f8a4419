/*
 * Keeps the right-to-left controller's container lookup and forwarding unchanged, and replaces
 * only the inner icons controller: an IreneIconsController instead of a SherlockIconsController.
 */
using Monosyne.Scene.V3;
using TelmeRia.Shared.Slot.SlotCommon.Slot268;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot182.Bugs;
using TelmeRia.Slot.Slot.Slot214.Moving;

namespace TelmeRia.Slot.Slot.Slot268
{
    /// <summary>Walking wilds that walk from left to right: 214's (its Irene's) moving icons.</summary>
    public class LeftToRightIconsController : RightToLeftIconsController
    {
        public LeftToRightIconsController(string containerId, ISlotSceneProvider sceneProvider,
            ISlot268RegularConfig config, IMovableIconsNameConvention nameConvention)
            : base(containerId, sceneProvider, config, nameConvention)
        {
        }

        /// <summary>
        /// The base Initialize calls this with the container it found. This override therefore
        /// decides which implementation every forwarded call reaches.
        /// </summary>
        internal override IMovableIconsController Create(ContainerNode container, IMovableIconsNameConvention nameConvention)
        {
            return new IreneIconsController(container, nameConvention);
        }
    }
}
