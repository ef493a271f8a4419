/*
 * Sends batches of analytics events to the event-stream server. Unlike the other APIs here, it
 * derives from ApiBase without a session check and uses the analytics request conveyor. It posts
 * the given list of string dictionaries to "events/" as JSON.
 */
using System.Collections.Generic;
using ApiCommunication.Network;
using Newtonsoft.Json;
using PlaytikaHttp.Query;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.EventStream;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class EventStreamApi : ApiBase
    {

        private readonly IRequestConveyorWithAnalytics _requestConveyor;
        private RpcAddress _eventsAddress;

        public EventStreamApi(IRequestConveyorWithAnalytics requestConveyor) :
            base(new EmptyServerCommunicator(ServerType.EventStream))
        {
            _requestConveyor = requestConveyor;
            _eventsAddress = CreateAddressPost("events/");
        }

        public Task SendEvents(IList<Dictionary<string, string>> content)
        {
            // The list is serialized as it is. The typed EsEventsResponse is not returned, so the
            // caller sees only a Task.
            return _requestConveyor.MakeRequestAsync<EsEventsResponse>(_eventsAddress, () => content, JsonConvert.SerializeObject, "application/json");
        }
    }

}
