using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Request;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Shared.Maas.Services;

namespace TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor
{
    /// <summary>
    /// The Maas slot's spin: the request of the route the last response named, sent with that route's dto; the
    /// spin response is the one its response was adapted to, kept as the slot's last response (as the spin facade keeps it).
    /// </summary>
    public class MaasSpinRequestor : ISpinRequestor<SpinResponse>
    {
        private readonly IRequestRouteService _routeService;
        private readonly MaasRequestConfigurationProvider _requestConfigurationProvider;
        private readonly IMaasRequestDtoProvider _requestDtoProvider;
        private readonly IMaasResponseAdapterService _adapterService;
        private readonly TelmeRia.Shared.Slot.EnvironmentComponents.Decorators.SpinFacadeDecoratorComponent _spinFacadeProvider;

        public MaasSpinRequestor(IRequestRouteService routeService, MaasRequestConfigurationProvider requestConfigurationProvider,
            IMaasRequestDtoProvider requestDtoProvider, IMaasResponseAdapterService adapterService,
            TelmeRia.Shared.Slot.EnvironmentComponents.Decorators.SpinFacadeDecoratorComponent spinFacadeProvider)
        {
            _spinFacadeProvider = spinFacadeProvider;
            _routeService = routeService;
            _requestConfigurationProvider = requestConfigurationProvider;
            _requestDtoProvider = requestDtoProvider;
            _adapterService = adapterService;
        }

        public async Task<SpinResponse> DoRequest()
        {
            var route = _routeService.NextRoute;
            var request = _requestConfigurationProvider.GetRequest(route);

            await request.ExecuteAsync(_requestDtoProvider.GetDto(route), CancellationToken.None);

            _spinFacadeProvider.ResponseWrapper.LastResponse = _adapterService.LastAdaptedSpin;
            return _adapterService.LastAdaptedSpin;
        }
    }
}
