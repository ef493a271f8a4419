using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;

namespace TelmeRia.Slot.Slot.Slot231
{
    /// <summary>
    /// The custom config of slot 231 (and 257): the builder module loads it; no component of the slot reads a value
    /// of it yet, so it holds none.
    /// </summary>
    public class Slot231Config : ICustomGameConfig
    {
        public void Load(JObject json)
        {
        }
    }
}
