/*
 * Lists the positions of one stack under a lead icon id, with a multiplier and a flag.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine
{
    public class SuperStack
    {
        public int leadIconId { get; set; }
        public List<int> positions { get; set; }
        public int multiplier { get; set; }
        public bool withMultiplier { get; set; }
    }
}
