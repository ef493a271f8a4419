/*
 * Wheel layout: the response lists wedge groups, each with an id, an asset id, a type string and
 * its wedges, and each wedge links its own id and asset id to a bundle id.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.GoddessWheel
{
    public class WheelConfigurationResponse
    {
        public IEnumerable<WedgeGroup> WedgeGroups { get; set; }
    }

    public class WedgeGroup
    {
        public int Id { get; set; }
        public int AssetId { get; set; }
        public string Type { get; set; }
        public IEnumerable<Wedge> Wedges { get; set; }
    }

    public class Wedge
    {
        public int Id { get; set; }
        public long BundleId { get; set; }
        public int AssetId { get; set; }
    }
}
