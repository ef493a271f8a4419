/*
 * Holds per-game timing values and one monster id read from a JSON config object. Load reads each
 * key with ReadInt and passes a built-in default for that key.
 */
using TelmeRia.Shared.Slot.Config.NRE;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Config;

namespace TelmeRia.Slot.Slot.Slot235
{
    internal class Slot235Config : ICustomGameConfig
    {
        public int BeforeReelInFlamesDelay { get; private set; }
        public int BeforeStartPopupDelay { get; private set; }
        public int BoardAutoCloseDelay { get; private set; }
        public int ProlongedSpinDelay { get; private set; }
        public int DragonComingDelay { get; private set; }
        public int DragonFlyDelay { get; private set; }
        public int MageDelay { get; private set; }
        public int MiddleMonsterId { get; private set; }

        /// <summary>
        /// Load must run before any property is read. The setters are private and only Load assigns
        /// them, so until Load runs every property is zero.
        /// </summary>
        public void Load(JObject json)
        {
            BeforeReelInFlamesDelay = json.ReadInt("BeforeReelInFlamesDelay", 200);
            BeforeStartPopupDelay = json.ReadInt("BeforeStartPopupDelay", 2000);
            BoardAutoCloseDelay = json.ReadInt("BoardAutoCloseDelay", 4500);
            ProlongedSpinDelay = json.ReadInt("ProlongedSpinDelay", 3000);
            DragonComingDelay = json.ReadInt("DragonComingDelay", 2500);
            DragonFlyDelay = json.ReadInt("DragonFlyDelay", 2300);
            MageDelay = json.ReadInt("MageDelay", 2000);
            MiddleMonsterId = json.ReadInt("MiddleMonsterId", 3);
        }
    }
}
