/*
 * Sends in-app V2 user actions to the InAppV2 server: it records a call-to-action click and claims
 * a bonus for an action. Both are JSON POSTs whose paths begin with the in-app id, so their
 * addresses are rebuilt on every call.
 */
using System.Threading.Tasks;
using Monosyne.Ext;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.InApp;
using Slots.Common.API.Model.LobbyService.InApp;
using Slots.Common.Network;
using Slots.Common.API.RequestConveyor;

namespace Slots.Common.API
{
  public class InAppApiV2 : ApiBaseWithSessionCheck, IInAppApiV2
  {
    /// <summary>
    /// These are format templates for the two paths. For in-app id 42 they give "42/userAction" and
    /// "42/action".
    /// </summary>
    private readonly string _clickedRequestMethod = "{0}/userAction";
    private readonly string _actionBonus = "{0}/action";

    public InAppApiV2(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.InAppV2))
    {
    }

    public Task PostClickedAsync(long ctaId, long actionId, long inAppId)
    {
      // The click POST is marked WithExpectNullData and is exposed only as a plain Task. The cta
      // and action ids are sent nested inside dynamicInAppData.
      var address = CreateAddressPost(string.Format(_clickedRequestMethod, inAppId)).WithExpectNullData();

      return RequestConveyor.MakeRequestAsync<InappClickedRequest>(
        address,
        () => new InappClickedRequest { dynamicInAppData = new ActionData { ctaId = ctaId, actionId = actionId } },
        JsonConvert.SerializeObject,
        "application/json");
    }

    /// <summary>
    /// Unlike the click call, this POST is not marked WithExpectNullData and returns a typed bonus
    /// response. The action enum is sent in its string form.
    /// </summary>
    public Task<InappBonusResponse> GetBonusAsync(InAppActionType action, int value, long inAppId)
    {
      var address = CreateAddressPost(string.Format(_actionBonus, inAppId));

      return RequestConveyor.MakeRequestAsync<InappBonusResponse>(
        address,
        () => new InappBonusRequest { action = action.String(), value = value },
        JsonConvert.SerializeObject,
        "application/json");
    }
  }
}
