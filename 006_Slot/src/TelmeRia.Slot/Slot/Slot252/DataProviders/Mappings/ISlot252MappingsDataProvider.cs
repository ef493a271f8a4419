using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot252.IconEnumerator;

namespace TelmeRia.Slot.Slot.Slot252.DataProviders.Mappings
{
    /// <summary>
    /// The respins zones of slot 252 and the icon enumerators of each zone's engines.
    /// </summary>
    internal interface ISlot252MappingsDataProvider
    {
        IReadOnlyDictionary<int, IList<Slot252IconEnumerator>> IconEnumeratorByZoneMappings { get; }
    }
}
