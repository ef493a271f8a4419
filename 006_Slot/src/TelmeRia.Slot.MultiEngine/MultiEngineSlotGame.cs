/*
 * Builds the game for a slot with several reel engines. It hands every dependency to
 * GraphicsSlotGame and keeps its own typed reference to the MultiEngineReelsGame. When
 * CreateMachineEnviroment runs, it uses that reference to build a MultiEngineMachineEnvironment
 * over every engine's config. The base reels game holds only the first of those configs.
 */
using System.Collections.ObjectModel;
using Monosyne;
using Slots.Common;
using Slots.Common.Machines;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.Slot;
using TelmeRia.Shared.ServiceFacade;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.MultiEngine
{
    /// <summary>
    /// The slot game of a slot with several reel engines: a GraphicsSlotGame on a MultiEngineReelsGame whose machine
    /// environment is a MultiEngineMachineEnvironment on the configs of all its engines.
    /// </summary>
    public class MultiEngineSlotGame : GraphicsSlotGame
    {
        /// <summary>
        /// The same object passed to the base as reelsGame, kept with its concrete type because
        /// only MultiEngineReelsGame exposes GameConfigs.
        /// </summary>
        private readonly MultiEngineReelsGame _multiEngineReelsGame;

        public MultiEngineSlotGame(Game slotsGame, IGameService gameService, IGameSession gameSession, IEventAggregator eventAggregator, IDispatcher dispatcher,
            ISlotResourceAggregator resourceAggregator, IMachineServiceFacade serviceFacade, Core.ReelNetAPI.IProviderFactory globalProviderFactory,
            IMachineRequestProviderFactory requestProviderFactory, GameInfo gameInfo, MultiEngineReelsGame reelsGame, ISlotRequestFacade requestFacade, ICommonComponentsBuilder componentBuilder,
            IUiControlFactory uiFactory, ScreenManager screenManager)
            : base(slotsGame, gameService, gameSession, eventAggregator, dispatcher, resourceAggregator, serviceFacade, globalProviderFactory,
                requestProviderFactory, gameInfo, reelsGame, requestFacade, componentBuilder, uiFactory, screenManager)
        {
            _multiEngineReelsGame = reelsGame;
        }

        protected override void CreateMachineEnviroment()
        {
            // The engines' configs are wrapped in a read-only view of the same list, so the
            // environment cannot add or remove engines. The engines' order is kept, so index 0
            // stays the first engine's config.
            _gameEnviroment = new MultiEngineMachineEnvironment(_loadContext, _respConverter,
                new ReadOnlyCollection<Core.BaseGame.Config.IGameConfig>(_multiEngineReelsGame.GameConfigs), SpinFacade, SlotUiControlFactory);
        }
    }
}
