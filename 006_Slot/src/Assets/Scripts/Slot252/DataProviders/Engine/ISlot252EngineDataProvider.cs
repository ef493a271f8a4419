using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot252.DataProviders.Engine
{
    /// <summary>
    /// The engines of slot 252 and the icons each group of engines may show at random.
    /// </summary>
    public interface ISlot252EngineDataProvider
    {
        IReadOnlyDictionary<IReadOnlyList<int>, IList<int>> RandomIconsByEngine { get; }
    }
}
