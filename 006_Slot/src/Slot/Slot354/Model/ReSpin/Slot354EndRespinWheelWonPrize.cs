/*
 * Wraps a map from a string key to the won wheel prize, storing the caller's dictionary itself
 * rather than a copy.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot354.Model.ReSpin
{
    public class Slot354EndRespinWheelWonPrize
    {
        public Dictionary<string, Slot354WheelPrizesModel> WonPrizesModels;

        public Slot354EndRespinWheelWonPrize(Dictionary<string, Slot354WheelPrizesModel> wonPrizesModels)
        {
            WonPrizesModels = wonPrizesModels;
        }
    }
}
