using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot252.IconEnumerator;
using TelmeRia.Slot.SlotCommon.Slot252;

namespace TelmeRia.Slot.Slot.Slot252.DataProviders.Mappings
{
    /// <summary>
    /// The icon enumerators of the engines of each respins zone (the config's EnginesByZoneId), taken from the multi
    /// engine's reel engines the first time they are asked for.
    /// </summary>
    internal class Slot252MappingsDataProvider : ISlot252MappingsDataProvider
    {
        private readonly Lazy<IReadOnlyDictionary<int, IList<Slot252IconEnumerator>>> _iconEnumeratorByZone;

        public IReadOnlyDictionary<int, IList<Slot252IconEnumerator>> IconEnumeratorByZoneMappings => _iconEnumeratorByZone.Value;

        public Slot252MappingsDataProvider(Slot252Config slotConfig, IMultiReelEngine multiReelEngine)
        {
            _iconEnumeratorByZone = new Lazy<IReadOnlyDictionary<int, IList<Slot252IconEnumerator>>>(() =>
                slotConfig.Respins.EnginesByZoneId.ToDictionary(
                    x => x.Key,
                    x => (IList<Slot252IconEnumerator>)x.Value
                        .Where(i => i < multiReelEngine.ReelEngines.Count)
                        .Select(i => multiReelEngine.ReelEngines[i].IconEnumerator)
                        .OfType<Slot252IconEnumerator>()
                        .ToList()));
        }
    }
}
