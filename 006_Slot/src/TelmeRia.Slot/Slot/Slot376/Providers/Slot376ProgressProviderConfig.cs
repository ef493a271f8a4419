using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot355.Providers.Progressions;

namespace TelmeRia.Slot.Slot.Slot376.Providers
{
    /// <summary>
    /// The Maas progressions of slot 376 by the chest they fill (as its sibling 366's).
    /// </summary>
    public class Slot376ProgressProviderConfig : ISlot355MaasProgressProviderConfig
    {
        public Dictionary<int, string> Mapping { get; set; } = new Dictionary<int, string>()
        {
            {0, "redScatProgression"},
            {1, "greenScatProgression"},
            {2, "blueScatProgression"},
        };
    }
}
