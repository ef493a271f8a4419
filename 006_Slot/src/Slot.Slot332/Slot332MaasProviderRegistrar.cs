/*
 * Registers every converter the game needs with the provider factory, each under its source and
 * target type pair. Start game passes through three steps: server start response to game start
 * model, then to the common start response, then to the core start response. Both the spin and the
 * free-spin server responses map to the same spin model. One converter then turns that model into
 * the core spin response, so regular spins and free spins leave through the same last step.
 * Progression by bet gets its own registration, separate from the converters that use it
 * internally.
 */
using TelmeRia.Slot.Slot.Slot332.Model;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot332.Providers;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.API.Model.Machine;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Shared.Maas.Providers;

namespace TelmeRia.Slot.Slot.Slot332.Providers 
{
    public class Slot332MaasProviderRegistrar : IProviderRegistrar 
    {
        private readonly Slot332StartGameRouteProvider _startGameRouteProvider;
        private readonly StartGameResponseProvider _regularStartGameProvider;
        private readonly Slot332MaasSpinRouteProvider _maasSpinRouteProvider;
        private readonly Slot332MaasFreeSpinRouteProvider _maasFreeSpinRouteProvider;
        private readonly Slot332SpinResponseProvider _spinResponseProvider;
        private readonly ProgressByBetProvider _progressByBetProvider;
        private readonly Slot332StartGameResponseProvider _startGameResponseProvider;

        public Slot332MaasProviderRegistrar(
            Slot332StartGameRouteProvider startGameRouteProvider, 
            StartGameResponseProvider regularStartGameProvider,
            Slot332MaasSpinRouteProvider maasSpinRouteProvider,
            Slot332MaasFreeSpinRouteProvider maasFreeSpinRouteProvider,
            Slot332SpinResponseProvider spinResponseProvider,
            ProgressByBetProvider progressByBetProvider,
            Slot332StartGameResponseProvider startGameResponseProvider
        ) {
            _startGameRouteProvider = startGameRouteProvider;
            _regularStartGameProvider = regularStartGameProvider;
            _maasSpinRouteProvider = maasSpinRouteProvider;
            _maasFreeSpinRouteProvider = maasFreeSpinRouteProvider;
            _spinResponseProvider = spinResponseProvider;
            _progressByBetProvider = progressByBetProvider;
            _startGameResponseProvider = startGameResponseProvider;
        }

        public void RegisterProviders(IProviderFactory providerFactory) 
        {
            providerFactory.Register<Slot332MaasStartGameResponse, Slot332StartGameModel>(_startGameRouteProvider);
            providerFactory.Register<Slot332StartGameModel, Slots.Common.API.Model.Machine.StartGameResponse>(_startGameResponseProvider);
            // Two different types named StartGameResponse come from imported namespaces, so both
            // are written out in full. This step takes the common type's output into the core one.
            providerFactory.Register<Slots.Common.API.Model.Machine.StartGameResponse, TelmeRia.Core.ReelNetAPI.StartGameResponse>(_regularStartGameProvider);
            providerFactory.Register<Slot332MaasSpinResponse, Slot332MaasSpinModel>(_maasSpinRouteProvider);
            // Registered to the same target as the regular spin, so the registration below serves
            // both.
            providerFactory.Register<Slot332MaasFreeSpinResponse, Slot332MaasSpinModel>(_maasFreeSpinRouteProvider);
            providerFactory.Register<Slot332MaasSpinModel, TelmeRia.Core.ReelNetAPI.SpinResponse>(_spinResponseProvider);
            // Registered directly as well, for conversions of progression by bet outside the spin
            // mappers.
            providerFactory.Register<ProgressionByBet, MaasProgressByBetModel>(_progressByBetProvider);
        }
    }
}
