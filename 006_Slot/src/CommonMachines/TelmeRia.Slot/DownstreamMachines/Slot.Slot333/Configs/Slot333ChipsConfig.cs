/*
 * Default chip icon ids for the Slot326 chips contract: four jackpot chips (35 to 38) kept apart
 * from fourteen regular chips (21 to 34).
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot326.Config;

namespace TelmeRia.Slot.Slot.Slot333.Configs {
    public class Slot333ChipsConfig : ISlot326ChipsConfig {
        public List<int> JackpotChipIconIds { get; set; } = new() { 35, 36, 37, 38 };
        public List<int> ChipIconIds { get; set; } = new() { 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34 };
    }
}
