/*
 * Holds this slot's configuration. It first loads the Slot166 settings, then reads four
 * millisecond-style timing values from JSON, each with a fallback default. It also exposes fixed
 * mode numbers that the slot switcher compares against.
 */
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using TelmeRia.Slot.SlotCommon.Slot166;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot170
{
    public class Slot170Config : Slot166Config, ISlot137Config, ICustomGameConfig, IJackpotConfig, ISlotSwitcherConfig
    {
        public int JackpotShiftDuration { get; private set; }
        public int JackpotCountingDelta { get; private set; }
        public int FreeSpinsStartDelay { get; private set; }
        public int RespinCounterUpdateDelay { get; private set; }

        public void Load(JObject json)
        {
            // The base load runs first. The four values below are then read from the same JSON
            // object.
            base.Load(json);
            // JsonUtils.ReadInt receives the default shown, for example 250 for
            // jackpotShiftDuration, for use when the value is not read from the JSON.
            JackpotShiftDuration = JsonUtils.ReadInt(json, "jackpotShiftDuration", 250);
            JackpotCountingDelta = JsonUtils.ReadInt(json, "jackpotCountingDelta", 100);
            FreeSpinsStartDelay = JsonUtils.ReadInt(json, "freeSpinsStartDelay", 700);
            RespinCounterUpdateDelay = JsonUtils.ReadInt(json, "respinCounterUpdateDelay", 1500);
        }

        #region ISlotSwitcherConfig properties

        /// <summary>
        /// These mode ids are constants, not read from JSON: regular 0, respin 1, free spins -1.
        /// Slot170SlotSwitcher checks its action against RegularSlotMode.
        /// </summary>
        public int RegularSlotMode => 0;

        public int FreeSpinSlotMode => -1;

        public int RespinSlotMode => 1;

        #endregion
    }
}
