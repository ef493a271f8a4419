/*
 * Response listing the benefit definitions. Each definition has display metadata and a set of
 * values, one per status id.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Trs
{
    public class BenefitsResponse
    {
        public IEnumerable<Benefits> benefits { get; set; }
    }

    /// <summary>
    /// Describes one benefit, including its app, id, text, icon, display order and boost
    /// visualisation.
    /// </summary>
    public class Benefits
    {
        public int appId { get; set; }
        public int benefitId { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public int icon { get; set; }
        public int displayOrder { get; set; }
        public int boostVisualization { get; set; }
        public IEnumerable<Benefit> values { get; set; }
    }

    /// <summary>
    /// Holds one benefit's value for a given status, as a raw string and a separate display string.
    /// </summary>
    public class Benefit
    {
        public int statusId { get; set; }
        public string value { get; set; }
        public string displayValue { get; set; }
    }
}
