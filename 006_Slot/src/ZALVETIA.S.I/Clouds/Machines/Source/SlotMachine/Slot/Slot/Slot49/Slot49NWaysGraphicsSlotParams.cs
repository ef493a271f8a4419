/*
 * Uses default graphics params except for the line model, which an N-ways provider builds from the
 * polyline sheet loader and the current slot id storage.
 */
using TelmeRia.Core.Lines;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.PolylineSheetInfra.Loader;

namespace TelmeRia.Slot.Slot.Slot49
{
   class Slot49NWaysGraphicsSlotParams : DefaultGraphicsSlotParams
   {
      private readonly PolylineSheetLoader _polylineSheetLoader;
      private readonly ICurrentSlotIdStorage _slotIdStorage;

      public Slot49NWaysGraphicsSlotParams(PolylineSheetLoader polylineSheetLoader, ICurrentSlotIdStorage slotIdStorage)
      {
         _polylineSheetLoader = polylineSheetLoader;
         _slotIdStorage = slotIdStorage;
      }

      public override ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory)
      {
         // Each call replaces the inherited provider field with a new provider, so the field holds
         // the last one used. The model is built with these params' resource convention.
         _lineModelProvider = new Slot49NWaysLineModelProvider(_polylineSheetLoader, _slotIdStorage);
         return _lineModelProvider.Create(scene, resourceFactory, ResourceConvention);
      }
   }

}
