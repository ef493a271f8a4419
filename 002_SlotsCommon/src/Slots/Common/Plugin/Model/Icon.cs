/*
 * Icon record with a position, a value and a type code, all of them integers.
 */
using FluorineFx.Configuration;
using FluorineFx.IO;
using FluorineFx.Mapping;
namespace Slots.Common.Plugin.Model
{
   [RpcObject("com.telrania.casino.videoslots.messages.Icon")]
    public class Icon
    {
        public int position { get; set; }
        public int value { get; set; }
        public int type { get; set; }
    }
}
