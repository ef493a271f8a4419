using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;

namespace TelmeRia.Slot.SlotCommon.Slot166
{
    /// <summary>The custom config of slot 166 (and of 170, made on it); slot 170's adds its keys to it.</summary>
    public class Slot166Config : ICustomGameConfig
    {
        public virtual void Load(JObject json)
        {
        }
    }
}
