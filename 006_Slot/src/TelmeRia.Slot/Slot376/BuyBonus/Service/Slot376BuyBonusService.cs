/*
 * Runs a Slot376 bonus purchase and hands its outcome to the game's response pipeline.
 * BuyBonusAsync awaits the base purchase for the bet and converts the resulting spin model to a
 * SpinResponse. It then pushes the model, the response and the next route to their holders in that
 * order before returning the model.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Request;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Shared.Slot.BuyBonus.Service.Api;
using TelmeRia.Slot.Slot.Slot376.BuyBonus.Service.Dto;
using TelmeRia.Slot.Slot.Slot376.Model;
using Slots.Common.Helpers;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot376.BuyBonus.Service;

public class Slot376BuyBonusService : BuyBonusService<Slot376BuyBonusDto, Slot376MaasSpinModel>
{
    private readonly IRequestRouteService _requestRouteService;
    private readonly IProvider<Slot376MaasSpinModel, SpinResponse> _spinProvider;
    private readonly ResponseHolder<SpinResponse> _responseHolder;
    private readonly IWritableResponseProvider<Slot376MaasSpinModel> _writableResponseProvider;

    public Slot376BuyBonusService(
        IRequestRouteService requestRouteService,
        IProvider<Slot376BuyBonusDto, Slot376MaasSpinModel> provider,
        IProvider<Slot376MaasSpinModel, SpinResponse> spinProvider,
        ResponseHolder<SpinResponse> responseHolder,
        IRequestGuidManager guidManager,
        IBuyBonusApi buyBonusApi,
        IMaasBetService betService,
        IWritableResponseProvider<Slot376MaasSpinModel> writableResponseProvider)
        : base(provider, guidManager, buyBonusApi, betService)
    {
        _requestRouteService = requestRouteService;
        _spinProvider = spinProvider;
        _responseHolder = responseHolder;
        _writableResponseProvider = writableResponseProvider;
    }

    public async Task<Slot376MaasSpinModel> BuyBonusAsync(long betValue, CancellationToken token)
    {
        // The token reaches the purchase only through the WithCancellation wrapper, since the base
        // call takes just the bet value.
        Slot376MaasSpinModel model = await base.BuyBonusAsync(betValue).WithCancellation(token);
        // Conversion happens before any push, so a failing conversion leaves all three holders
        // untouched.
        SpinResponse response = _spinProvider.ConvertObject(model);
        _writableResponseProvider.PushNext(model);
        _responseHolder.PushResponse(response);
        // The route is pushed last, so the model and response are already queued when the next
        // route is announced.
        _requestRouteService.PushNext(model.NextRoute);
        return model;
    }
}
