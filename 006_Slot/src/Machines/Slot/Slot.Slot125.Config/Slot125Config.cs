using TelmeRia.Core;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using Monosyne.Ext;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot125.Config
{
    public class Slot125Config : Slot125JackpotConfig
    {
        public int[] RegularSpinFakeIcons { get; private set; }
        public int[] FreeSpinsFakeIcons { get; private set; }
        public int[] RegularIcons { get; private set; }
        public int[] RegularSpinRegularIcons { get; private set; }
        public int[] RegularSpinGoldenIcons { get; private set; }
        public int[] RegularSpinFakeGoldenIcons { get; private set; }
        public int[] FreeSpinRegularIcons { get; private set; }
        public int[] FreeSpinGoldenIcons { get; private set; }

        public override void Load(JObject json)
        {
            base.Load(json);

            RegularSpinFakeIcons = JsonUtils.ReadArray<int>(json, "regularSpinFakeIcons", null);
            FreeSpinsFakeIcons = JsonUtils.ReadArray<int>(json, "freeSpinsFakeIcons", null);
            RegularIcons = JsonUtils.ReadArray<int>(json, "regularIcons", null);
            RegularSpinRegularIcons = JsonUtils.ReadArray<int>(json, "regularSpinRegularIcons", null);
            RegularSpinGoldenIcons = JsonUtils.ReadArray<int>(json, "regularSpinGoldenIcons", null);
            RegularSpinFakeGoldenIcons = JsonUtils.ReadArray<int>(json, "regularSpinFakeGoldenIcons", null);
            FreeSpinRegularIcons = JsonUtils.ReadArray<int>(json, "freeSpinRegularIcons", null);
            FreeSpinGoldenIcons = JsonUtils.ReadArray<int>(json, "freeSpinGoldenIcons", null);
        }
    }
}
