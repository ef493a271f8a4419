using System.Collections.Generic;

namespace TelmeRia.Core.ReelNetAPI.Model
{
    /// <summary>
    /// A feature the spin triggered, with its values (typed by TriggerType).
    /// </summary>
    public class FeatureMessage
    {
        public string TriggerType { get; set; }
        public int TriggerId { get; set; }
        public IList<object> Values { get; set; } = new List<object>();
    }
}
