/*
 * Registers the VellaTix providers with the shared provider factory, pairing a source type with a
 * target type for each one. The pairs chain together: spin and free-spin responses both map to
 * VellaTixSpinModel, which maps to SpinResponse, while a start-game response passes through
 * ZentebexStartGameModel and two StartGameResponse types.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.VellaTix.Model;
using TelmeRia.Slot.Slot.VellaTix.Providers;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.VellaTix
{
	/// <summary>
	/// Holds the providers that the container injects and hands them to the factory in a single
	/// call.
	/// </summary>
	public class VellaTixProviderRegistrar : IProviderRegistrar
	{
		private readonly ZentebexSpinRouteProvider _spinProvider;
		private readonly ZentebexStartGameRouteProvider _startGameProvider;
		private readonly ZentebexStartGameResponseProvider _startGameResponseProvider;
		private readonly StartGameResponseProvider _regularStartGameProvider;
		private readonly ZentebexFreeSpinRouteProvider _fsRouteProvider;
		private readonly ZentebexSpinResponseProvider _spinResponseProvider;
        
		public VellaTixProviderRegistrar(
			ZentebexSpinRouteProvider spinProvider,
			ZentebexStartGameRouteProvider startGameProvider,
			ZentebexStartGameResponseProvider startGameResponseProvider,
			StartGameResponseProvider regularStartGameProvider,
			ZentebexFreeSpinRouteProvider fsRouteProvider,
			ZentebexSpinResponseProvider spinResponseProvider)
		{
			_spinProvider = spinProvider;
			_startGameProvider = startGameProvider;
			_startGameResponseProvider = startGameResponseProvider;
			_regularStartGameProvider = regularStartGameProvider;
			_fsRouteProvider = fsRouteProvider;
			_spinResponseProvider = spinResponseProvider;
		}

		/// <summary>
		/// All six pairs are registered in one pass, so a missing mapping shows up as soon as this
		/// method runs.
		/// </summary>
		public void RegisterProviders(IProviderFactory providerFactory)
		{
			providerFactory.Register<VellaTixSpinResponse, VellaTixSpinModel>(_spinProvider);
			providerFactory.Register<VellaTixStartGameResponse, ZentebexStartGameModel>(_startGameProvider);
			// StartGameResponse here is the alias for the Slots.Common machine type, not the
			// Core.ReelNetAPI type registered on the next line.
			providerFactory.Register<ZentebexStartGameModel, StartGameResponse>(_startGameResponseProvider);
			providerFactory.Register<StartGameResponse, Core.ReelNetAPI.StartGameResponse>(_regularStartGameProvider);
			// Free-spin responses reuse VellaTixSpinModel, so both spin kinds share the
			// spin-to-SpinResponse step registered below.
			providerFactory.Register<VellaTixFreeSpinResponse, VellaTixSpinModel>(_fsRouteProvider);
			providerFactory.Register<VellaTixSpinModel, SpinResponse>(_spinResponseProvider);
		}
	}
}
