/*
 * Supplies the progression mapping for the shared Slot355 progress provider, keying indices 0, 1
 * and 2 to the red, green and blue scatter progression names.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot355.Providers.Progressions;

namespace TelmeRia.Slot.Slot.Slot366.Providers.Progression
{
    public class Slot366MaasProgressProviderConfig : ISlot355MaasProgressProviderConfig
    {
        public Dictionary<int, string> Mapping { get; set; } = new Dictionary<int, string>()
        {
            {0, "redScatProgression"},
            {1, "greenScatProgression"},
            {2, "blueScatProgression"},
        };
    }
}
