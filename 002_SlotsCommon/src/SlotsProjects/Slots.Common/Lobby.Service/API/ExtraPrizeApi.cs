/*
 * Posts a list of extra prize SKU entries to the ExtraPrize server's "info" endpoint and returns
 * the benefit response. The body is serialized with Json.NET's SerializeObject and sent with the
 * "application/json" content type. The conveyor receives a factory rather than a finished request,
 * and that factory builds the request.
 */
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.Model.ExtraPrize;
using Slots.Common.API.Model.SkuData;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.API
{
  public class ExtraPrizeApi : ApiBaseWithSessionCheck, IExtraPrizeApi
  {
    private readonly string _infoAddress = "info?percent={0}&prizeSkuId={1}&trigger={2}";

    public ExtraPrizeApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.ExtraPrize))
    {
    }

    public Task<ExtraPrizeResponse> GetExtraPrizeBenefit(List<ExtraPrizeSkuData> extraPrizeSkuData)
    {
      // The address is created on every call rather than cached in a field.
      var address = CreateAddressPost("info");
      return RequestConveyor.MakeRequestAsync<ExtraPrizeResponse>(address, () =>
      {
        var prizeRequest = new ExtraPrizeRequest();
        // The inline action only assigns the list to the new request. The list is stored by
        // reference, not copied, so the body reflects its contents at the time it is serialized.
        new System.Action<ExtraPrizeRequest>(request =>
        {
          request.prizes = extraPrizeSkuData;
        })(prizeRequest);
        return prizeRequest;
      },
      JsonConvert.SerializeObject,
      "application/json");
    }
  }
}
