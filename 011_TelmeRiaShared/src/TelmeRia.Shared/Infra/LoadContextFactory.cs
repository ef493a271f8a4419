/*
 * Builds LoadContext objects from the services the factory holds (response wrapper, game, request
 * facade, slot id storage, event aggregator) together with the per-load scene provider,
 * parameters, tick node, slot state, resource factory, cancellation source and slot game passed to
 * Create.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.SlotGame;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Slot.Scene;
using Monosyne;
using Slots.Common;
using Slots.Common.Machines;
using Slots.Common.Machines.Resources;
using System.Threading;

namespace TelmeRia.Slot.SlotCommon
{
	public class LoadContextFactory
	{
		private readonly ResponseWrapper _responseWrapper;
		private readonly Game _game;
		private readonly ISlotRequestFacade _requestFacade;
		private readonly ICurrentSlotIdStorage _slotIdStorage;
		private readonly IEventAggregator _eventAggregator;

		public LoadContextFactory(
			ResponseWrapper responseWrapper,
			Game game,
			ISlotRequestFacade requestFacade,
			ICurrentSlotIdStorage slotIdStorage,
			IEventAggregator eventAggregator
		)
		{
			_responseWrapper = responseWrapper;
			_game = game;
			_requestFacade = requestFacade;
			_slotIdStorage = slotIdStorage;
			_eventAggregator = eventAggregator;
		}

		public LoadContext Create(
			ISlotSceneProvider sceneProvider,
			IGraphicsSlotParams slotParams,
			AlwaysUpdateNode tickable,
			SlotStateProvider slotStateProvider,
			IResourceFactory resourceFactory,
			CancellationTokenSource cts,
			ISlotGame slotGame
		)
		{
			// ReelsGame and DoScatterRequestAsync are always null on contexts built here, so users
			// of these contexts must not call through them.
			return new LoadContext(
				sceneProvider.GameScene,
				null,
				slotParams,
				_responseWrapper,
				_game,
				resourceFactory,
				sceneProvider.SlotScene,
				tickable,
				null,
				_requestFacade,
				new GameInfo(_slotIdStorage.CurrentSlotId),
				sceneProvider.SoundScene,
				slotStateProvider,
				cts,
				_eventAggregator,
				slotGame
			);
		}
	}
}
