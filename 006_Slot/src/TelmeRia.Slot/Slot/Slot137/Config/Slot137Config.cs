using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Slot.Slot.Slot137
{
    /// <summary>
    /// The custom config of slot 137 (loaded by the slot config manager): slot modes, respin counter update delay,
    /// and the jackpot counter's shift duration and counting delta (keys "respinCounterUpdateDelay", "jackpotShiftDuration",
    /// "jackpotCountingDelta", as Slot170's config reads them).
    /// </summary>
    public class Slot137Config : ICustomGameConfig, ISlot137Config, IJackpotConfig
    {
        public virtual int RegularSlotMode { get; set; } = 0;

        public virtual int FreeSpinSlotMode { get; set; } = 0;

        public virtual int RespinSlotMode { get; set; } = 1;

        public int RespinCounterUpdateDelay { get; set; }

        public int JackpotShiftDuration { get; set; } = 250;

        public int JackpotCountingDelta { get; set; } = 100;

        public virtual void Load(JObject json)
        {
            RespinCounterUpdateDelay = JsonUtils.ReadInt(json, "respinCounterUpdateDelay", RespinCounterUpdateDelay);
            JackpotShiftDuration = JsonUtils.ReadInt(json, "jackpotShiftDuration", JackpotShiftDuration);
            JackpotCountingDelta = JsonUtils.ReadInt(json, "jackpotCountingDelta", JackpotCountingDelta);
        }
    }
}
