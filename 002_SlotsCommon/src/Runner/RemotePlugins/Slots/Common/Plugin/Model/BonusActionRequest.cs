/*
 * Spin request that also carries the player's choice as the integer choose field.
 */
using FluorineFx.Configuration;
using FluorineFx.IO;
using FluorineFx.Mapping;
namespace Slots.Common.Plugin.Model
{
   [RpcObject("com.telrania.casino.videoslots.messages.requests.BonusActionRequest")]
    public class BonusActionRequest : SpinRequest
    {
        public int choose { get; set; }
    }
}
