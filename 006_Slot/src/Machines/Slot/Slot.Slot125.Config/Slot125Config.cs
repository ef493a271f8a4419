/*
 * Extends the jackpot config with eight integer arrays of icon ids that Load reads from JSON after
 * the base config has loaded. Each property has a private setter, so only Load assigns it, and it
 * stays null until Load runs.
 */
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

        /// <summary>
        /// Each array comes from a camelCase key matching the property name, such as "regularIcons"
        /// for RegularIcons. All the reads go through JsonUtils.ReadArray.
        /// </summary>
        public override void Load(JObject json)
        {
            // Loads the inherited jackpot settings before this class's own arrays, so base fields
            // are set even if a later read fails.
            base.Load(json);

            RegularSpinFakeIcons = JsonUtils.ReadArray<int>(json, "regularSpinFakeIcons");
            FreeSpinsFakeIcons = JsonUtils.ReadArray<int>(json, "freeSpinsFakeIcons");
            RegularIcons = JsonUtils.ReadArray<int>(json, "regularIcons");
            RegularSpinRegularIcons = JsonUtils.ReadArray<int>(json, "regularSpinRegularIcons");
            RegularSpinGoldenIcons = JsonUtils.ReadArray<int>(json, "regularSpinGoldenIcons");
            RegularSpinFakeGoldenIcons = JsonUtils.ReadArray<int>(json, "regularSpinFakeGoldenIcons");
            FreeSpinRegularIcons = JsonUtils.ReadArray<int>(json, "freeSpinRegularIcons");
            FreeSpinGoldenIcons = JsonUtils.ReadArray<int>(json, "freeSpinGoldenIcons");
        }
    }
}
