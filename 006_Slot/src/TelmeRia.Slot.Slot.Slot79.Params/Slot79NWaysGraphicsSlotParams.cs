/*
 * Graphics parameters for slot 79 that swap in an N-ways line model.
 */
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.PolylineSheetInfra.Loader;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot79.Params
{
    internal class Slot79NWaysGraphicsSlotParams : DefaultGraphicsSlotParams
    {
        private readonly PolylineSheetLoader _polylineSheetLoader;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        
        public Slot79NWaysGraphicsSlotParams(PolylineSheetLoader polylineSheetLoader, ICurrentSlotIdStorage currentSlotIdStorage)
        {
            _polylineSheetLoader = polylineSheetLoader;
            _currentSlotIdStorage = currentSlotIdStorage;
        }
        
        public override Core.Lines.ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory)
        {
            // A new provider is built on each call and stored in the inherited _lineModelProvider
            // field. The returned model comes from that provider, using the injected polyline
            // sheet loader and slot id storage.
            _lineModelProvider = new Slot79NWaysLineModelProvider(_polylineSheetLoader, _currentSlotIdStorage);

            return _lineModelProvider.Create(scene, resourceFactory, ResourceConvention);
        }
    }
}
