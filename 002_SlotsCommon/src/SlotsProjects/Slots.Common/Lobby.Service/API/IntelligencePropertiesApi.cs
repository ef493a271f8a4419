/*
 * Requests intelligence property values for a set of keys from the IntelligenceProperties server.
 * It uses a session-checked GET whose "properties" address is built once in the constructor, and
 * the keys travel in the request object.
 */
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Properties;
using Slots.Common.Network;
using Slots.Common.API.RequestConveyor;
using System;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Model;
using XLog;

namespace Slots.Common.API
{
  public class IntelligencePropertiesApi : ApiBaseWithSessionCheck, IIntelligencePropertiesApi
  {
    private const string RelativeAddressProperties = "properties";

    static readonly Logger Log = LogManager.Default.GetLogger("IntelligencePropertiesApi");
    
    private readonly RpcAddress _getCraftingJokerInfoAddress;
    
    public IntelligencePropertiesApi(IRequestConveyorWithSessionCheck requestConveyor) :
      base(requestConveyor, new EmptyServerCommunicator(ServerType.IntelligenceProperties))
    {
      _getCraftingJokerInfoAddress =  CreateAddressGet(RelativeAddressProperties);
    }

    public Task<IntelligencePropertiesResponse> GetIntelligencePropertiesAsync(string[] propertyKeys)
    {
      // The try block only catches exceptions thrown synchronously while the request is being
      // started. Such an exception is logged and rethrown with its stack trace intact. Failures
      // inside the returned task are not caught here, so they reach the awaiting caller without
      // being logged.
      try
      {
        return RequestConveyor.MakeRequestAsync<IntelligencePropertiesResponse>(_getCraftingJokerInfoAddress, () => new IntelligencePropertiesRequest {propertyKeys = propertyKeys});
      }
      catch (Exception ex)
      {
        Log.Error(ex.Message);
        throw;
      }
    }
  }
}
