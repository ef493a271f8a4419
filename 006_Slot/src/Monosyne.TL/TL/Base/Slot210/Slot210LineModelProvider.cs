/*
 * Builds Slot210's line model from one of two sources. It first tries the line config file named
 * by the resource convention. If that yields nothing, it loads three polyline sheets for the
 * current slot id (lines, line frames and reel bounds) and builds the model from them. Both paths
 * use the line width read from the scene.
 */
using TelmeRia.Core.Lines;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.PolylineSheetInfra.Loader;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.LineAllocator.Builders;
using Monosyne.Polyline;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using LineModel = TelmeRia.Slot.LineAllocator.Builders.LineModel;

namespace TelmeRia.Slot.Slot.Slot210
{
    public class Slot210LineModelProvider : DefaultLineModelProvider
    {
        private readonly PolylineSheetLoader _polylineSheetLoader;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;

        public Slot210LineModelProvider(PolylineSheetLoader polylineSheetLoader,
            ICurrentSlotIdStorage currentSlotIdStorage)
        {
            _polylineSheetLoader = polylineSheetLoader;
            _currentSlotIdStorage = currentSlotIdStorage;
        }

        /// <summary>
        /// The config path wins whenever CreateLineModelFromLineConfig returns a model. The
        /// polyline files are loaded only when it returns null.
        /// </summary>
        public override ILineModel Create(ContainerNode scene, IResourceFactory resourceFactory, IResourceNameConvention resourceConvention)
        {
            int lineWidth = GetLineWidth(scene, resourceConvention.LinesWidthName);
            LineModel lineModel = CreateLineModelFromLineConfig(scene, resourceFactory, resourceConvention.LineConfigFile, lineWidth);

            if (lineModel != null)
            {  
                return CreateModel(lineModel.LinesData, lineModel.SymbolsData, lineModel.ReelsData, lineWidth);
            }
            
            // All three sheets come from the "resource" location for the slot id held in
            // ICurrentSlotIdStorage.
            PolylineSheet linesPolylineSheet = _polylineSheetLoader.Load(_currentSlotIdStorage.CurrentSlotId, resourceConvention.LineFile, "resource");
            PolylineSheet linesFramePolylineSheet = _polylineSheetLoader.Load(_currentSlotIdStorage.CurrentSlotId, resourceConvention.FrameLineFile, "resource");
            PolylineSheet reelBounds = _polylineSheetLoader.Load(_currentSlotIdStorage.CurrentSlotId, resourceConvention.ReelBoundFileName, "resource");

            return CreateModel(linesPolylineSheet, linesFramePolylineSheet, reelBounds, lineWidth);
        }
    }
}
