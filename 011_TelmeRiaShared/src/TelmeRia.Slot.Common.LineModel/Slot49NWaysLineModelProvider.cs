/*
 * Builds a Slot49NWaysLineModel for the current slot from no line paths, using only symbol frames
 * and a colour map loaded from the slot's "slot/colorSheet.json". The symbol frames come from the
 * line config when it builds a model, and otherwise from the convention's frame line file.
 */
using TelmeRia.Core.Lines;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.PolylineSheetInfra.Loader;
using TelmeRia.Slot.SlotCommon.Slot49;
using Monosyne.Polyline;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Common.LineModel
{
    using LineModel = TelmeRia.Slot.LineAllocator.Builders.LineModel;

    class Slot49NWaysLineModelProvider : DefaultLineModelProvider
    {
        /// <summary>
        /// Loads sheets by slot id from the "resource" folder; used here for the colour map and the
        /// fallback symbol frames.
        /// </summary>
        private readonly PolylineSheetLoader _polylineSheetLoader;
        private readonly ICurrentSlotIdStorage _slotIdStorage;

        public Slot49NWaysLineModelProvider(PolylineSheetLoader polylineSheetLoader, ICurrentSlotIdStorage slotIdStorage)
        {
            _polylineSheetLoader = polylineSheetLoader;
            _slotIdStorage = slotIdStorage;
        }
        public override ILineModel Create(ContainerNode scene, IResourceFactory resourceFactory, IResourceNameConvention resourceConvention)
        {
            int lineWidth = GetLineWidth(scene, resourceConvention.LinesWidthName);
            PolylineSheet colorMap = _polylineSheetLoader.Load(_slotIdStorage.CurrentSlotId, "slot/colorSheet.json", "resource");
            LineModel lineModel = CreateLineModelFromLineConfig(scene, resourceFactory, resourceConvention.LineConfigFile, lineWidth);

            if (lineModel != null)
            {
                // The colour map is passed as the third argument, where other providers pass the
                // reel bounds.
                return CreateModel(null, lineModel.SymbolsData, colorMap, lineWidth);
            }

            var symbolBounds = _polylineSheetLoader.Load(_slotIdStorage.CurrentSlotId, resourceConvention.FrameLineFile,
                "resource");

            return CreateModel(null, symbolBounds, colorMap, lineWidth);
        }

        protected override ILineModel CreateModel(PolylineSheet lines, PolylineSheet symbolBounds,
            PolylineSheet colorMap, int lineWidth)
        {
            // The lines are dropped; the model is made from the symbol frames, the colour map and
            // the line width only.
            return new Slot49NWaysLineModel(symbolBounds, colorMap, lineWidth);
        }
    }
}
