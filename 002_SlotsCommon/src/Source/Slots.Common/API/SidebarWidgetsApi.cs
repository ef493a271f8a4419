/*
 * Loads sidebar widget data from the SidebarWidgets server through a single "widgets" address that
 * is built once and reused. Unlike the other API classes alongside it, it is wired to a
 * BaseServerCommunicator rather than an EmptyServerCommunicator.
 */
namespace Slots.Common.API
{
    using System.Threading.Tasks;
    using Abstract;
    using ApiCommunication.Network;
    using Infra.Communicators;
    using Model.SidebarWidgets;
    using RequestConveyor;
    using Network;
    public class SidebarWidgetsApi : ApiBaseWithSessionCheck, ISidebarWidgetsApi
    {
        private readonly RpcAddress _getWidgetsAddress;

        private readonly string _getWidgetsMethod = "widgets";

        public SidebarWidgetsApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new BaseServerCommunicator(ServerType.SidebarWidgets))
        {
            // Built once here because the path has no per-call parts.
            _getWidgetsAddress = CreateAddressGet(_getWidgetsMethod).WithExpectNullData();
        }

        public Task<SidebarWidgetsResponse> GetWidgetsAsync() =>
            RequestConveyor.MakeRequestAsync<SidebarWidgetsResponse>(_getWidgetsAddress, () => new object());
    }
}
