/*
 * Queries the maintenance service for a raw flag string and for duration-left data, each through a
 * GET address built once in the constructor.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Models;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class MaintenanceApi : ApiBase
    {
        private readonly RpcAddress _maintenanceFlagAdress;
        private readonly RpcAddress _maintenanceDurationLeftAdress;
        
        private readonly IRequestConveyorWithAnalytics _requestConveyor;
        
        /// <summary>
        /// The base receives only an empty communicator for ServerType.MaintenanceService, so
        /// requests go through the analytics conveyor kept in this class.
        /// </summary>
        public MaintenanceApi(IRequestConveyorWithAnalytics requestConveyor)
            : base(new EmptyServerCommunicator(ServerType.MaintenanceService))
        {
            _requestConveyor = requestConveyor;

            _maintenanceFlagAdress = CreateAddressGet("mobile_maintenance.php");
            _maintenanceDurationLeftAdress = CreateAddressGet("maintenance_duration_left.php");
        }
        
        public Task<string> RequestMaintenanceFlag()
        {
            // Sends no body: an empty object factory, a null serializer and the form content type,
            // with the reply read as a string.
            return _requestConveyor.MakeRequestAsync<string>(_maintenanceFlagAdress, () => new object(), null, "application/x-www-form-urlencoded");
        }

        public Task<MaintenanceDurationLeftServerData> RequestMaintenanceDurationLeft()
        {
            return _requestConveyor.MakeRequestAsync<MaintenanceDurationLeftServerData>(_maintenanceDurationLeftAdress, () => new object(), null, "application/x-www-form-urlencoded");
        }
    }
}
