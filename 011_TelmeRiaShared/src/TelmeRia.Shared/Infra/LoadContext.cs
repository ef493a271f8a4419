/*
 * Carries everything a slot component needs while loading: scenes, game, parameters, response
 * wrapper, request delegates, game info, slot state, event aggregator and a cancellation source.
 * The constructor fills every readonly field. The mutable GameEnvironment is not set by the
 * constructor, while GraphicsSlotGame starts from its constructor argument but can be replaced
 * later. Components such as AdditionalFreeSpinsBgComponent read Scene from it in Load.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.SlotGame;
using TelmeRia.Slot.Common.Infra;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Machines;
using Slots.Common.Machines.Resources;
using GameInfo = TelmeRia.Slot.ReplaceWithCommonClasses.GameInfo;

namespace TelmeRia.Slot.SlotCommon
{
	/// <summary>
	/// The attribute makes every use of this type raise a compiler warning.
	/// </summary>
	[Obsolete("Dont use this class, it will be removed")]
	public class LoadContext
	{
		/// <summary>
		/// Requests a scatter game result for the chosen selection index.
		/// </summary>
		public delegate Task<ScatterResponse> ScatterGameRequestAsync(int selection);

		public readonly ContainerNode GameScene;
		public readonly BaseReelsGame ReelsGame;
		public readonly IGraphicsSlotParams SlotParams;
		public readonly ResponseWrapper ResponseWrapper;
		public readonly Game Game;
		public readonly IResourceFactory ResourceFactory;
		public readonly ContainerNode Scene;
		public readonly ScatterGameRequestAsync DoScatterRequestAsync;
		public readonly ISlotRequestFacade SlotRequestFacade;
		public readonly GameInfo GameInfo;
		public readonly CancellationTokenSource CancellationTokenSource;
		/// <summary>
		/// Not assigned by the constructor, so it stays null until code sets it after construction.
		/// </summary>
		public MachineEnvironment GameEnvironment;
		/// <summary>
		/// Node that is always updated, handed to components that need per-frame ticks.
		/// </summary>
		public readonly AlwaysUpdateNode Tickable;
		public readonly ContainerNode SoundsScene;
		public readonly SlotStateProvider SlotState;
		public readonly IEventAggregator EventAggregator;
		public ISlotGame GraphicsSlotGame;

		/// <summary>
		/// Arguments are stored as given, with no null checks.
		/// </summary>
		public LoadContext(
			ContainerNode gameScene,
			BaseReelsGame reelsGame,
			IGraphicsSlotParams slotParams,
			ResponseWrapper responseWrapper,
			Game game,
			IResourceFactory resourceFactory,
			ContainerNode scene,
			AlwaysUpdateNode tickable,
			ScatterGameRequestAsync doScatterRequestAsync,
			ISlotRequestFacade requestFacade,
			GameInfo gameInfo,
			ContainerNode soundsScene,
			SlotStateProvider slotState,
			CancellationTokenSource cancellationTokenSource,
			IEventAggregator eventAggregator,
			ISlotGame graphicsSlotGame)
		{
			GameScene = gameScene;
			ReelsGame = reelsGame;
			SlotParams = slotParams;
			ResponseWrapper = responseWrapper;
			Game = game;
			ResourceFactory = resourceFactory;
			Scene = scene;
			DoScatterRequestAsync = doScatterRequestAsync;
			SlotRequestFacade = requestFacade;
			GameInfo = gameInfo;
			CancellationTokenSource = cancellationTokenSource;
			Tickable = tickable;
			SoundsScene = soundsScene;
			SlotState = slotState;
			EventAggregator = eventAggregator;
			GraphicsSlotGame = graphicsSlotGame;
		}
	}
}
