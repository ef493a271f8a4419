/*
 * Line model provider for this slot. It always returns a Slot79NWaysLineModel built from symbol
 * bounds, a color sheet and a line width. The bounds come from the line config's symbol data when
 * that loads, and otherwise from the frame line polyline sheet.
 */
using TelmeRia.Core.Lines;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.PolylineSheetInfra.Loader;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.LineAllocator.Builders;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Polyline;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot79.Params
{
	public class Slot79NWaysLineModelProvider : DefaultLineModelProvider
	{
		private readonly PolylineSheetLoader _polylineSheetLoader;

		private readonly ICurrentSlotIdStorage _slotIdStorage;

		public Slot79NWaysLineModelProvider(PolylineSheetLoader polylineSheetLoader, ICurrentSlotIdStorage slotIdStorage)
		{
			_polylineSheetLoader = polylineSheetLoader;
			_slotIdStorage = slotIdStorage;
		}

		public override ILineModel Create(ContainerNode scene, IResourceFactory resourceFactory, IResourceNameConvention resourceConvention)
		{
			int lineWidth = GetLineWidth(scene, resourceConvention.LinesWidthName);
			// The color sheet is loaded for the current slot id whichever source the bounds come
			// from.
			PolylineSheet colorMap = _polylineSheetLoader.Load(_slotIdStorage.CurrentSlotId, "slot/colorSheet.json");
			LineModel lineModel = CreateLineModelFromLineConfig(scene, resourceFactory, resourceConvention.LineConfigFile, lineWidth);
			if (lineModel != null)
			{
				// When the line config loads, only its symbol data is used. No separate line
				// polylines are passed.
				return CreateModel(null, lineModel.SymbolsData, colorMap, lineWidth);
			}
			// Fallback when no line model could be created from the line config file.
			PolylineSheet symbolBounds = _polylineSheetLoader.Load(_slotIdStorage.CurrentSlotId, resourceConvention.FrameLineFile);
			return CreateModel(null, symbolBounds, colorMap, lineWidth);
		}

		protected override ILineModel CreateModel(PolylineSheet lines, PolylineSheet symbolBounds, PolylineSheet colorMap, int lineWidth)
		{
			// The lines argument is ignored; the model is built from the bounds, colors and width
			// alone.
			return new Slot79NWaysLineModel(symbolBounds, colorMap, lineWidth);
		}
	}
}
