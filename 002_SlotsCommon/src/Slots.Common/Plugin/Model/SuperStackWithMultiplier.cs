/*
 * Super stack that also carries a multiplier: the lead icon id and positions, as in the variant
 * without a multiplier.
 */
using System.Collections.Generic;

namespace Slots.Common.Plugin.Model
{
    [FluorineFx.Mapping.RpcObject("com.telrania.casino.videoslots.messages.SuperStackWithMultiplier")]
    public class SuperStackWithMultiplier : ISuperStack
    {
        public int leadIconId { get; set; }
        public List<int> positions { get; set; }
        public int multiplier { get; set; }
    }
}
