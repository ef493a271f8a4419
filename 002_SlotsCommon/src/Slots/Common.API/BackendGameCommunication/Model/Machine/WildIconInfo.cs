/*
 * Holds a wild icon count and a list of wild ids.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine
{
    public class WildIconInfo
    {
        public int wildIconQuantity { get; set; }
        public List<int> wildIds { get; set; } 
    }
}
