/*
 * Extends the address-building base with a session-checking request conveyor, so subclasses can
 * both build addresses and send requests through that conveyor.
 */
using ApiCommunication.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;

namespace Slots.Common.API.Abstract {
    public abstract class ApiBaseWithSessionCheck : ApiBase
    {
        protected readonly IRequestConveyorWithSessionCheck RequestConveyor;
        
        protected ApiBaseWithSessionCheck(IRequestConveyorWithSessionCheck requestConveyor, IServerCommunicator serverCommunicator) : base(serverCommunicator)
        {
            this.RequestConveyor = requestConveyor;
        }
    }
}
