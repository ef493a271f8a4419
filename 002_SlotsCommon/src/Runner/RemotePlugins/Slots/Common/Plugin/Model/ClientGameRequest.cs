/*
 * Base API request for game calls, adding game type and subtype ids, an action string and a test
 * flag; SpinRequest builds on it.
 */
using FluorineFx.Configuration;
using FluorineFx.IO;
using FluorineFx.Mapping;

using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Plugin.Model
{
   [RpcObject("com.telrania.casino.common.messages.requests.ClientGameRequest")]
    public class ClientGameRequest : ApiRequest
    {
        public int gameSubTypeId { get; set; }
        public string action { get; set; }
        public bool isTest { get; set; }
        public int gameTypeId { get; set; }
    }
}
