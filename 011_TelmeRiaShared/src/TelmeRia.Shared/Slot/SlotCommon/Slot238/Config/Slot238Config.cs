using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot238.Config
{
    /// <summary>
    /// The custom config of slot 238: its landing icons by type ("LandingIcons"), among them the sticky icons that
    /// the scatter win shows and the free spins' substitute icons.
    /// </summary>
    public class Slot238Config : ICustomGameConfig, ILandingIconsConfig
    {
        public IDictionary<LandingIconType, IList<int>> LandingIcons { get; set; } = new Dictionary<LandingIconType, IList<int>>();

        public void Load(JObject json)
        {
            LandingIcons = json.ReadDictionary<LandingIconType, IList<int>>("LandingIcons") ?? LandingIcons;
        }
    }
}
