/*
 * Super stack with only a lead icon id and positions; the other variant adds a multiplier.
 */
using System.Collections.Generic;

namespace Slots.Common.Plugin.Model
{
    [FluorineFx.Mapping.RpcObject("com.telrania.casino.videoslots.messages.SuperStackWithoutMultiplier")]
    public class SuperStackWithoutMultiplier : ISuperStack
    {
        public int leadIconId { get; set; }
        public List<int> positions { get; set; }
    }
}
