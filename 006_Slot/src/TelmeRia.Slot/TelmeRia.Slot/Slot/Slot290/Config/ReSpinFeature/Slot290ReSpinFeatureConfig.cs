using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot290.Config.ReSpinFeature
{
    /// <summary>
    /// The respins features of slot 290: the feature (for instance "JackpotWheelBonus") that each trigger icon id starts.
    /// </summary>
    public class Slot290ReSpinFeatureConfig
    {
        public Dictionary<int, string> FeatureIconMapping { get; set; } = new Dictionary<int, string>();
    }
}
