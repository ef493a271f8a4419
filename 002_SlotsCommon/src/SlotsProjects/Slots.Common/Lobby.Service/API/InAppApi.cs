/*
 * Fetches in-app messages for an event from the InApp server and reports which messages were
 * viewed. GetEventsAsync wraps each returned DTO in a UserMessage, keeping the order the server
 * returned. PostViewedAsync sends the ids through a query-string POST marked WithExpectNullData.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Ext;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.InApp;
using Slots.Common.API.Model.LobbyService.InApp;
using Slots.Common.Network;
using Slots.Common.API.RequestConveyor;

namespace Slots.Common.API
{
  public class InAppApi : ApiBaseWithSessionCheck, IInAppApi
  {
    public InAppApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new BaseServerCommunicator(ServerType.InApp))
    {
    }

    public async Task<IEnumerable<UserMessage>> GetEventsAsync(InAppEvents innAppEvent, string eventValue)
    {
      var address = CreateAddressGet($"events/{innAppEvent.String()}");
      // A null eventValue is replaced by an empty string, so the request field is never null.
      var messageDtos = await RequestConveyor.MakeRequestAsync<UserMessageDto[]>(address, () => new InAppEventsRequest { eventValue = eventValue ?? string.Empty });

      var messages = new List<UserMessage>();
      // An empty array from the server gives an empty list.
      foreach (var messageDto in messageDtos)
      {
        messages.Add(new UserMessage(messageDto));
      }
      return messages;
    }

    public Task PostViewedAsync(IEnumerable<long> ids)
    {
      var address = CreateAddressPostWithQueryString("viewed").WithExpectNullData();

      // The ids are copied to an array inside the factory, so the sequence is enumerated when the
      // body is built, not when this method is called.
      return RequestConveyor.MakeRequestAsync<ViewedRequest>(address, () => CreateViewedRequest(ids.ToArray()));
    }

    private object CreateViewedRequest(long[] id)
    {
      return new ViewedRequest { id = id };
    }
  }
}
