/*
 * Reads the player's Mgap status from the Mgap server and sends it a collect command, both through
 * the session-checking request conveyor with form-urlencoded bodies. The two addresses are created
 * once in the constructor: status is a GET with an empty body, and collect is a POST carrying a
 * transaction id.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Mgap;
using Slots.Common.Network;

namespace Slots.Common.API;

public class MgapApi : ApiBaseWithSessionCheck, IMgapApi
{
    private readonly RpcAddress _getMgapStatusAddress;
    private readonly RpcAddress _collectMgapAddress;

    public MgapApi(RequestConveyor.IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new BaseServerCommunicator(ServerType.Mgap))
    {
        _getMgapStatusAddress = CreateAddressGet("mgap-status");
        _collectMgapAddress = CreateAddressPost("mgap-collector");
    }

    public Task<MgapStatusMessage> GetMgapStatusAsync()
    {
        return RequestConveyor.MakeRequestAsync<MgapStatusMessage>(_getMgapStatusAddress, () => new(), contentType: ApiFormat.FormUrlEncodedX);
    }
    
    /// <summary>
    /// The transaction id is sent as the transactionId field of the request body.
    /// </summary>
    public Task<CollectMgapMessage> CollectMgapAsync(long transactionId)
    {
        return RequestConveyor.MakeRequestAsync<CollectMgapMessage>(_collectMgapAddress, () => new CollectMgapRequest
            {
                transactionId = transactionId
            }
            , contentType: ApiFormat.FormUrlEncodedX);
    }
}
