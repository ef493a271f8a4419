/*
 * Registers seven conversion providers with a provider factory, so Slot409 server responses turn
 * into game models and those models into client responses. Start-game data passes through a chain:
 * Slot409MaasStartGameResponse becomes Slot409MaasStartGameModel through the route provider. That
 * model becomes the common StartGameResponse, which the regular provider then converts to the core
 * ReelNetAPI StartGameResponse. Spin, free-spin and re-spin responses each map to the same
 * Slot409MaasSpinModel, which the spin response provider converts to the core SpinResponse. The
 * registrar keeps the injected providers and passes them on only when RegisterProviders is called.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot409.Model;
using TelmeRia.Slot.Slot.Slot409.Providers.FreeSpin;
using TelmeRia.Slot.Slot.Slot409.Providers.ReSpins;
using TelmeRia.Slot.Slot.Slot409.Providers.Spin;
using TelmeRia.Slot.Slot.Slot409.Providers.StartGame;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot409.Providers
{
	public class Slot409MaasProviderRegistrar : IProviderRegistrar
	{
		private readonly StartGameResponseProvider _regularStartGameProvider;
		private readonly Slot409StartGameRouteProvider _startGameRouteProvider;
		private readonly Slot409StartGameResponseProvider _startGameResponseProvider;
		private readonly Slot409MaasSpinRouteProvider _spinRouteProvider;
		private readonly Slot409MaasSpinResponseProvider _spinResponseProvider;
		private readonly Slot409MaasReSpinRouteProvider _maasReSpinRouteProvider;
		private readonly Slot409MaasFreeSpinRouteProvider _freeSpinRouteProvider;

		public Slot409MaasProviderRegistrar(
			StartGameResponseProvider regularStartGameProvider,
			Slot409StartGameRouteProvider startGameRouteProvider,
			Slot409StartGameResponseProvider startGameResponseProvider,
			Slot409MaasSpinRouteProvider spinRouteProvider,
			Slot409MaasSpinResponseProvider spinResponseProvider,
			Slot409MaasReSpinRouteProvider maasReSpinRouteProvider,
			Slot409MaasFreeSpinRouteProvider freeSpinRouteProvider)
		{
			_regularStartGameProvider = regularStartGameProvider;
			_startGameRouteProvider = startGameRouteProvider;
			_startGameResponseProvider = startGameResponseProvider;
			_spinRouteProvider = spinRouteProvider;
			_spinResponseProvider = spinResponseProvider;
			_maasReSpinRouteProvider = maasReSpinRouteProvider;
			_freeSpinRouteProvider = freeSpinRouteProvider;
		}

		/// <summary>
		/// The first type argument of each Register call is the source and the second is the
		/// target, matching the provider's IProvider&lt;source, target&gt; shape as seen in
		/// Slot409StartGameResponseProvider.
		/// </summary>
		public void RegisterProviders(IProviderFactory providerFactory)
		{
			// The unqualified StartGameResponse is the alias for the Slots.Common type, and the
			// qualified name is the core ReelNetAPI type, so this step converts between two types
			// with the same name.
			providerFactory.Register<StartGameResponse, Core.ReelNetAPI.StartGameResponse>(_regularStartGameProvider);
			providerFactory.Register<Slot409MaasStartGameModel, StartGameResponse>( _startGameResponseProvider);
			providerFactory.Register<Slot409MaasStartGameResponse, Slot409MaasStartGameModel>(_startGameRouteProvider);
			providerFactory.Register<Slot409MaasSpinResponse, Slot409MaasSpinModel>(_spinRouteProvider);
			providerFactory.Register<Slot409MaasSpinModel, Core.ReelNetAPI.SpinResponse>(_spinResponseProvider);
			// Free spins and re-spins share Slot409MaasSpinModel with plain spins, so the single
			// spin response provider registered above turns all three into a SpinResponse.
			providerFactory.Register<Slot409MaasFreeSpinResponse, Slot409MaasSpinModel>(_freeSpinRouteProvider);
			providerFactory.Register<Slot409MaasReSpinResponse, Slot409MaasSpinModel>(_maasReSpinRouteProvider);
		}
	}
}
