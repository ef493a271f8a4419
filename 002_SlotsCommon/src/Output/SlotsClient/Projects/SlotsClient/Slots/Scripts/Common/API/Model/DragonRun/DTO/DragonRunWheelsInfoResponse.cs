/*
 * Describes Dragon Run wheels: each wheel has a paid flag and a sequence of wedges, each wedge
 * with an id, a value and a shield flag, and the outer response adds a count of extra wheels.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.DragonRun.DTO
{
    public class DragonRunWheelWedgeResponse
    {
        public int WedgeId { get; set; }
        
        public int WedgeValue { get; set; }
        
        public bool HasShield { get; set; }
    }
    
    public class DragonRunWheelInfoResponse
    {
        public bool PaidWheel { get; set; }
        public IEnumerable<DragonRunWheelWedgeResponse> Wedges { get; set; }
    }
    
    public class DragonRunWheelsInfoResponse
    {
        public IEnumerable<DragonRunWheelInfoResponse> Wheels { get; set; }

        public int ExtraWheelsCount { get; set; }
    }
}
