/*
 * Holds the three config parts of slot 282 and fills them from JSON. Each part starts as a default
 * instance, so the parts are never null before Load. Load then replaces all three parts from the
 * object's "regular", "slotSwitcher" and "puzzle" keys.
 */
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Switcher;
using TelmeRia.Shared.Slot.SlotCommon.Slot282.Puzzle;
using TelmeRia.Shared.Slot.SlotCommon.Slot282.Regular;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot282
{
    /// <summary>The custom config of slot 282: its regular game, its slot switcher and its puzzle feature.</summary>
    public class Slot282Config : ICustomGameConfig
    {
        public Slot282RegularConfig Regular { get; private set; } = new Slot282RegularConfig();
        public Slot277SlotSwitcherConfig SlotSwitcher { get; private set; } = new Slot277SlotSwitcherConfig();
        public Slot282PuzzleConfig Puzzle { get; private set; } = new Slot282PuzzleConfig();

        /// <summary>
        /// Each ReadObject call gets a factory that builds a fresh default part of the same type.
        /// The setters are private, so only Load replaces a part after construction.
        /// </summary>
        public void Load(JObject json)
        {
            Regular = json.ReadObject("regular", () => new Slot282RegularConfig());
            SlotSwitcher = json.ReadObject("slotSwitcher", () => new Slot277SlotSwitcherConfig());
            Puzzle = json.ReadObject("puzzle", () => new Slot282PuzzleConfig());
        }
    }
}
