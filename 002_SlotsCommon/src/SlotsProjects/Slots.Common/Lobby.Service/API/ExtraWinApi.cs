/*
 * Queries the ExtraWin server for the extra win info tied to one request guid and one machine id.
 * The call is a session-checked GET with an empty body.
 */
using System;
using System.Threading.Tasks;
using Core.Http;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using ApiCommunication.Network;
using Slots.Common.API.Model.ExtraWin;
using Slots.Common.Network;
using Slots.Common.API.RequestConveyor;
using Slots.Common.API.Model;


namespace Slots.Common.API
{
  public class ExtraWinApi : ApiBaseWithSessionCheck, IExtraWinApi
  {
    public ExtraWinApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.ExtraWin))
    {

    }
    
    public async Task<ExtraWinInfoResponse> GetExtraWinAsync(Guid requestGuid, int machineId)
    {
      // Both values are formatted into the query string, so the address is rebuilt on every call.
      // The Guid uses its default hyphenated form, and machineId 12 gives "&machineId=12".
      var address = new RpcAddress(ServerCommunicator, $"public/info?requestGUID={requestGuid}&machineId={machineId}", RequestPlacement.Header, HttpMethod.Get);
      return await RequestConveyor.MakeRequestAsync<ExtraWinInfoResponse>(address, () => new object());
    }
  }
}
