using System.Collections.Generic;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Slot.Slot.Slot245;
using TelmeRia.Slot.Slot.Slot288.Config.Reel;
using TelmeRia.Slot.Slot.Slot290.Config.Anticipation;

namespace TelmeRia.Slot.Slot.Slot288.Config
{
    /// <summary>
    /// The custom config of slot 288: slot 245's, with the anticipation of the free spins and the re-spins, the reels,
    /// the free spins' and re-spins' logic, the scatter and the icons that expand. The defaults are guesses.
    /// </summary>
    public class Slot288CustomConfig : Slot245Config
    {
        public AnticipationCalculatorConfig FreeSpinsAnticipationCalculatorConfig { get; set; } = new AnticipationCalculatorConfig
        {
            IconCountLimit = new Range(2, 5),
            ReelIndexLimit = new Range(0, 4)
        };

        public AnticipationCalculatorConfig ReSpinsAnticipationCalculatorConfig { get; set; } = new AnticipationCalculatorConfig
        {
            IconCountLimit = new Range(5, 15),
            ReelIndexLimit = new Range(0, 4)
        };

        public Slot288ReelConfig ReelConfig { get; set; } = new Slot288ReelConfig();

        public Slot288FreeSpinsConfig FreeSpinsLogicConfig { get; set; } = new Slot288FreeSpinsConfig();

        public Slot288RespinsConfig RespinsLogicConfig { get; set; } = new Slot288RespinsConfig();

        public Slot290AnticipationConfig Anticipation { get; set; } = new Slot290AnticipationConfig();

        public int ScatterIconId { get; set; } = 1;

        public IList<int> ExpandableIconIds { get; set; } = new List<int>();
    }
}
