/*
 * Reads the user's campaigns from the Idomoo server and marks a campaign as viewed. Both addresses
 * are marked with WithExpectNullData. The campaigns GET is built once, but the viewed POST is
 * rebuilt on every call because its path embeds the campaign id and view type. For example, "c1"
 * and "full" give "user/campaigns/c1/viewed/full".
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Idomoo;
using Slots.Common.Network;
using Slots.Common.API.RequestConveyor;


namespace Slots.Common.API
{
  public class IdomooApi : ApiBaseWithSessionCheck, IIdomooApi
  {
    private const string RelativeAddressViewCampaigns = "user/campaigns";

    private readonly RpcAddress _campaignsGet;

    public IdomooApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.Idomoo))
    {
      _campaignsGet = CreateAddressGet(RelativeAddressViewCampaigns).WithExpectNullData();
    }

    public Task SetViewedAsync(string campaignId, string viewType)
    {
      var address = CreateAddressPost($"{RelativeAddressViewCampaigns}/{campaignId}/viewed/{viewType}")
        .WithExpectNullData();

      return RequestConveyor.MakeRequestAsync<object>(address, () => new object());
    }

    public Task<CampaignsResponse> GetCampaignsAsync()
    {
      return RequestConveyor.MakeRequestAsync<CampaignsResponse>(_campaignsGet, () => new object());
    }
  }
}
