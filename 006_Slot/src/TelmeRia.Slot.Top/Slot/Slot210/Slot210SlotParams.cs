/*
 * Configures slot 210's graphics params. The constructor keeps the polyline sheet loader and slot
 * id storage for the line model. It also fills the base params: reel and line counts, a single
 * wild icon description, and one super symbol per tall icon id. CreateLineModel and
 * CreateIconEnumerator then build the line model and icon enumerator from these values.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Lines;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.PolylineSheetInfra.Loader;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot210
{
    /// <summary>
    /// Slot 210's params: five reels of four rows (the short reels 1 and 3 hold three), its tall icons three rows high,
    /// its lines from Slot210LineModelProvider and its icons from Slot210IconEnumerator.
    /// </summary>
    internal class Slot210SlotParams : DefaultGraphicsSlotParams
    {
        private readonly PolylineSheetLoader _polylineSheetLoader;
        private readonly ICurrentSlotIdStorage _slotIdStorage;

        public Slot210SlotParams(PolylineSheetLoader polylineSheetLoader, ICurrentSlotIdStorage slotIdStorage)
        {
            _polylineSheetLoader = polylineSheetLoader;
            _slotIdStorage = slotIdStorage;
            ReelCount = Slot210Constants.ReelsCount;
            LineCount = Slot210Constants.LinesCount;
            WildIcons = new List<IconDescr> { new IconDescr(Slot210Constants.WildIconId, 1) };
            // Each tall icon id becomes a Symbol of TallIconHeight by TallIconWidth.
            SuperSymbols = Slot210Constants.TallIconsIds
                .Select(id => new Symbol(id, Slot210Constants.TallIconHeight, Slot210Constants.TallIconWidth))
                .ToList();
        }

        public override ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory)
        {
            // A new provider is made on every call and stored in the base class's field.
            _lineModelProvider = new Slot210LineModelProvider(_polylineSheetLoader, _slotIdStorage);
            return _lineModelProvider.Create(scene, resourceFactory, ResourceConvention);
        }

        public override IIconEnumerator CreateIconEnumerator()
        {
            // The id => id mapping passes icon ids through unchanged.
            return new Slot210IconEnumerator(ReelCount, LineCount, SuperSymbols, id => id);
        }
    }
}
