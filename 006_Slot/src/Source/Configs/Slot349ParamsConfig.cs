/*
 * Default engine, line, reel and respin mode settings; Load in Slot349Config replaces the whole
 * object with the SlotConfig JSON section. The background component compares a response's mode id
 * with RegularReSpinModeId.
 */
using TelmeRia.Shared.Slot.Config.NRE;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot349.Configs
{
    public class Slot349ParamsConfig
    {
        public int RegularEngine { get; set; } = 0;
        public int LineCount { get; set; } = 3;

        public int ReSpinEngine { get; set; } = 1;

        public int ReelCount { get; set; } = 5;

        public int RegularReSpinModeId { get; set; } = 1;

        public int JackpotReSpinModeId { get; set; } = 2;
        
        public int DoubleJackpotReSpinModeId { get; set; } = 3;

        public int ReSpinFakeReelsStripSize { get; set; } = 25;
    }
}
