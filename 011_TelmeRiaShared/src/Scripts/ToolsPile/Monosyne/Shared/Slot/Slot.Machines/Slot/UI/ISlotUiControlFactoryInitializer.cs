/*
 * Initializes slot UI control creation against the slot's container node and exposes a resource
 * factory.
 */
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Shared.UI
{
    public interface ISlotUiControlFactoryInitializer
    {
        IResourceFactory ResourceFactory { get; }
        void Initialize(ContainerNode slotNode);
    }
}
