/*
 * Links each game mode to a background state and each background state to a jackpot panel name.
 * The link runs in two steps: mode id, then state name, then panel name. For example,
 * FreeSpinModeId 1 gives "bg1", which gives "FreeSpins". The workers look up these dictionaries by
 * mode id, so a missing key throws KeyNotFoundException.
 */
namespace TelmeRia.Slot.Slot.Slot340.Configs
{
    using System.Collections.Generic;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Background;

    public class Slot340BackgroundConfig : IFrenzyBackgroundConfig
    {
        public int BaseGameModeId { get; set; } = 0;

        public string BackgroundHolder { get; set; } = "bg";

        public int FreeSpinModeId { get; set; } = 1;

        public int FrenzyModeId { get; set; } = 2;

        public Dictionary<int, string> ModesToStatesMapping { get; set; } = new Dictionary<int, string>()
        {
            { 0, "bg0" },
            { 1, "bg1" },
            { 2, "bg2" }
        };

        public Dictionary<string, string> ModesToJackpotPanelsMapping { get; set; } = new Dictionary<string, string>()
        {
            { "bg0", "BaseGame" },
            { "bg1", "FreeSpins" },
            { "bg2", "Custom" },
        };
    }
}
