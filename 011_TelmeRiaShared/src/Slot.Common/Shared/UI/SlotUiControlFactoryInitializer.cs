/*
 * Prepares resource loading for the slot that is currently selected. Initialize sets up the
 * aggregator with the slot's scene node and the package name that the naming convention gives for
 * the stored slot id. It then exposes that aggregator as ResourceFactory.
 */
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Shared.UI
{
    public class SlotUiControlFactoryInitializer : ISlotUiControlFactoryInitializer
    {
        private readonly ISlotResourceAggregator _resourceAggregator;
        private readonly TelmeRia.Slot.IResourceNameConvention _nameConvention;
        private readonly Shared.Slot.ICurrentSlotIdStorage _slotIdStorage;

        /// <summary>
        /// Stays null until Initialize has run, so read it only after initializing.
        /// </summary>
        public IResourceFactory ResourceFactory { get; private set; }

        public SlotUiControlFactoryInitializer(ISlotResourceAggregator resourceAggregator,
            TelmeRia.Slot.IResourceNameConvention nameConvention, Shared.Slot.ICurrentSlotIdStorage slotIdStorage)
        {
            _resourceAggregator = resourceAggregator;
            _nameConvention = nameConvention;
            _slotIdStorage = slotIdStorage;
        }

        public void Initialize(ContainerNode slotNode)
        {
            _resourceAggregator.Initialize(
                slotNode,
                _nameConvention.GetMachinePackageName(_slotIdStorage.CurrentSlotId));

            // The same aggregator object is exposed, so loads through ResourceFactory use the
            // package chosen above.
            ResourceFactory = _resourceAggregator;
        }
    }
}
