/*
 * Wire form of the DON spin, mapped to a remote class, extending the client game request with a
 * subtype id, a choice id and cheat text.
 */
using FluorineFx.Mapping;
using Slots.Common.Plugin.Model;

namespace Slots.Common.Network.ApiRequests
{
    [RpcObject("com.telrania.casino.messages.request.don.DONSpinRequest")]
    public class DonSpinRequest : ClientGameRequest
    {
        public int donSubTypeId { get; set; }
        public int chooseId { get; set; }
        public string cheat { get; set; }
    }
}
