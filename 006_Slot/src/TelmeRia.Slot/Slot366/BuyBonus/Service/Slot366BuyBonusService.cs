/*
 * Performs a bonus purchase through the shared buy-bonus service, then feeds the result into the
 * normal spin pipeline. The base class turns the purchase response into a spin model. This class
 * converts that model into a spin response and publishes the model, the response and the next
 * route, so later game states read them as if a spin had happened.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Request;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Shared.Slot.BuyBonus.Service.Api;
using TelmeRia.Slot.Slot.Slot366.Model.Spin;
using Slots.Common.Helpers;
using TelmeRia.Slot.Slot.Slot366.BuyBonus.Service.Dto;
using System.Threading;
using System.Threading.Tasks;


namespace TelmeRia.Slot.Slot.Slot366.BuyBonus.Service
{
    public class Slot366BuyBonusService : 
        Shared.Slot.BuyBonus.Service.Api.BuyBonusService<Slot366BuyBonusDto, Slot366MaasSpinModel>
    {
        private readonly IRequestRouteService _requestRouteService;
        private readonly IProvider<Slot366MaasSpinModel, SpinResponse> _spinProvider;
        private readonly ResponseHolder<SpinResponse> _responseHolder;
        private readonly IWritableResponseProvider<Slot366MaasSpinModel> _writableResponseProvider;

        public Slot366BuyBonusService(
            IRequestRouteService requestRouteService,
            IProvider<Slot366BuyBonusDto, Slot366MaasSpinModel> provider,
            IProvider<Slot366MaasSpinModel, SpinResponse> spinProvider,
            ResponseHolder<SpinResponse> responseHolder,
            IRequestGuidManager guidManager,
            IBuyBonusApi buyBonusApi,
            IMaasBetService betService,
            IWritableResponseProvider<Slot366MaasSpinModel> writableResponseProvider) :
            base(provider,
                guidManager, 
                buyBonusApi,
                betService)
        {
            _requestRouteService = requestRouteService;
            _spinProvider = spinProvider;
            _responseHolder = responseHolder;
            _writableResponseProvider = writableResponseProvider;
        }

        public async Task<Slot366MaasSpinModel> BuyBonusAsync(long betValue, CancellationToken token)
        {
            var response = await base.BuyBonusAsync(betValue)
                .WithCancellation(token);

            // Conversion runs before any push, so if the mapping throws, none of the three holders
            // receives anything.
            var spinResponse = _spinProvider.ConvertObject(response);

            _writableResponseProvider.PushNext(response);
            _responseHolder.PushResponse(spinResponse);
            // The route is pushed last, after the model and the response are already available to
            // readers.
            _requestRouteService.PushNext(response.NextRoute);

            return response;
        }
    }
}
