/*
 * Wheel state: each wheel has an id, an optional asset id, a type string, its wedges and the
 * winning wedge. Each wedge has an id, a bundle id, a nullable jackpot flag and a jackpot type
 * string.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Wheel
{
    public class WheelStateResponse
    {
        public IEnumerable<WheelStateResponseWheel> Wheels { get; set; }
    }

    public class WheelStateResponseWheel
    {
        public long Id { get; set; }
        public long? AssetId { get; set; }
        public IEnumerable<WheelStateResponseWedge> Wedges { get; set; }
        /// <summary>
        /// Uses the same wedge type as the entries in Wedges.
        /// </summary>
        public WheelStateResponseWedge WinnerWedge { get; set; }
        public string Type { get; set; }
    }

    public class WheelStateResponseWedge
    {
        public long Id { get; set; }
        public long BundleId { get; set; }
        public bool? Jackpot { get; set; }
        public string JackpotType { get; set; }
    }
}
