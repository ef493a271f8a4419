/*
 * Nests wheel progression as Update, then BowlProgression, then a wrapper with delta and total
 * values and three checkpoint lists. The spin response uses this Update form, and the start-game
 * response reuses the same state type.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot370.Api.Dto.Spin
{
    public class Slot370WheelProgression
    {
        public Slot370WheelProgressionState Update { get; set; }
    }

    public class Slot370WheelProgressionState
    {
        public Slot370WheelProgressionWrapper BowlProgression { get; set; }
    }

    public class Slot370WheelProgressionWrapper
    {
        public double Delta { get; set; }
        public double Total { get; set; }
        public List<double> CheckPointsDelta { get; set; }
        public List<double> CheckPointsTotal { get; set; }
        public List<double> UserCheckpoints { get; set; }
    }
}
