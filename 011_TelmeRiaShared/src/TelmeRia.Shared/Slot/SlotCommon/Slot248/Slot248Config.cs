using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Slot.Slot.Slot248;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot248
{
    /// <summary>
    /// The custom config of slot 248 (and 271): the carriages (numbers of the car_{n} nodes) of the train in the free
    /// spins and in the respins; all eleven (Slot248Constants.CarriagesCount) by default. The slot's config replaces them.
    /// </summary>
    public class Slot248Config : ICustomGameConfig, ITrainCarriages
    {
        public List<int> FreeSpins { get; set; } = Enumerable.Range(0, Slot248Constants.CarriagesCount).ToList();

        public List<int> ReSpins { get; set; } = Enumerable.Range(0, Slot248Constants.CarriagesCount).ToList();

        IReadOnlyList<int> ITrainCarriages.FreeSpins => FreeSpins;

        IReadOnlyList<int> ITrainCarriages.ReSpins => ReSpins;

        public void Load(JObject json)
        {
            if (json == null)
            {
                return;
            }

            using (var reader = json.CreateReader())
            {
                JsonSerializer.CreateDefault(new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace })
                    .Populate(reader, this);
            }
        }
    }
}
