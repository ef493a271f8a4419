/*
 * Holds lists of windmill icon frame changes grouped under string keys.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Data;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.WindMill.Data {
    public class Slot369WindMillIconsDto {
        public Dictionary<string, List<Slot369WindMillIconsFramesDto>> Icons;
    }
}
