/*
 * Sets up the Slot310 tile-map game in an Autofac container. It registers map configuration, item
 * factories, data providers and controllers, movement, the mini-map, converters, and the workers
 * that play each prize and out-of-bounds outcome. Nearly every component gets one instance per
 * lifetime scope, so classes resolved in the same scope share one storage, one data provider pair
 * and one set of controllers. Two data providers are chained by name, and each consumer picks one
 * of them by name. Most workers are registered under a name and bound into the game's state
 * machine by a WorkerStateMachineController keyed by a state string, or by a
 * WorkerTransitionController keyed by a TransitionIndex.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.TileMapInfra.Char;
using TelmeRia.Shared.TileMapInfra.Config;
using TelmeRia.Shared.TileMapInfra.Converters;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Shared.TileMapInfra.Factory;
using TelmeRia.Shared.TileMapInfra.ItemFactory;
using TelmeRia.Shared.TileMapInfra.Movement;
using TelmeRia.Shared.TileMapInfra.Service;
using TelmeRia.Shared.TileMapInfra.MiniMap;
using TelmeRia.Shared.TileMapInfra.Storage;
using TelmeRia.Slot.Slot.Slot310.InitGame;
using TelmeRia.Slot.Slot.Slot310.Map;
using TelmeRia.Slot.Slot.Slot310.Map.Char;
using TelmeRia.Slot.Slot.Slot310.Map.Configs;
using TelmeRia.Slot.Slot.Slot310.Map.Data;
using TelmeRia.Slot.Slot.Slot310.Map.Factory;
using TelmeRia.Slot.Slot.Slot310.Map.Factory.ItemFactory;
using TelmeRia.Slot.Slot.Slot310.Map.Factory.ItemFactory.Prizes;
using TelmeRia.Slot.Slot.Slot310.Map.Factory.ItemFactory.Tiles;
using TelmeRia.Slot.Slot.Slot310.Map.FinishFlow;
using TelmeRia.Slot.Slot.Slot310.Map.HighLight;
using TelmeRia.Slot.Slot.Slot310.Map.Movement;
using TelmeRia.Slot.Slot.Slot310.Map.OutOfBoundsFlow;
using TelmeRia.Slot.Slot.Slot310.Map.OutOfBoundsFlow.NotSavedOption;
using TelmeRia.Slot.Slot.Slot310.Map.OutOfBoundsFlow.SavedOptions;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Bonus;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Bonus.PickBonus;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Bonus.Wheel;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Coins;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Coins.Popup;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.FsScene;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Worker;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Jackpots;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Jackpots.Popup;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Coins;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Dig;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Garbage;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Nothing;
using TelmeRia.Slot.Slot.Slot310.MiniMap;
using TelmeRia.Slot.Slot.Slot310.MiniMap.Controllers;
using TelmeRia.Slot.Slot.Slot310.MiniMap.Factory;
using TelmeRia.Slot.Slot.Slot310.MiniMap.MiniMapButton;

namespace TelmeRia.Slot.Slot.Slot310.Modules
{
    /// <summary>
    /// Autofac module. Once it is added to a ContainerBuilder, for example through RegisterModule,
    /// Autofac calls Load with that builder.
    /// </summary>
    public class Slot310TileMapModule : Module
    {
        /// <summary>
        /// Split into helper methods. Call order matters only where one service is registered more
        /// than once. For such a service, resolving it alone returns the last registration, and
        /// resolving IEnumerable of it returns all of them in registration order.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            RegisterTileMapConfiguration(builder);
            RegisterTileMapItemsFactory(builder);
                                       
            // Resolvable only by its concrete type, with one instance per scope.
            builder.RegisterType<Slot310TileMapDataComponent>().InstancePerLifetimeScope();
            // Default ITileMapDataController. Any consumer that asks for the interface without
            // naming a registration gets this class.
            builder.RegisterType<Slot310TileMapDataController>().As<ITileMapDataController>().InstancePerLifetimeScope();
            // Reachable only by the name ControllerWithoutTileMapUpdate, so it never replaces the
            // default above. Consumers opt in with ResolvedParameter.ForNamed, as the second
            // reset-controller registration does.
            builder.RegisterType<Slot310EmptyTileMapDataController>().Named<ITileMapDataController>(Slot310TileMapModule.Controllers.ControllerWithoutTileMapUpdate).InstancePerLifetimeScope();
            builder.RegisterType<Slot310TileMapContentProvider>().InstancePerLifetimeScope();
            // The only ITileMapRawDataProvider registered in this module.
            builder.RegisterType<DefaultTileMapRawDataProvider>().As<ITileMapRawDataProvider>().InstancePerLifetimeScope();

            // ResolvedParameter.ForNamed fills the constructor parameter of type
            // ITileMapDataProvider with the "WithNotWalkingTiles" provider. Every other parameter
            // is resolved by type as usual.
            builder.RegisterType<Slot310TileMapFactoryController>().WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithNotWalkingTiles)).InstancePerLifetimeScope();
            builder.RegisterType<Slot310TileMapFactoryComponent>().InstancePerLifetimeScope();
            // The first of two registrations of the same concrete type. AsSelf means that
            // resolving Slot310TileMapResetController directly returns this one. It is built with
            // the auto-scroll mini-map controller, the wrapper data provider and the default
            // ITileMapDataController.
            builder.RegisterType<Slot310TileMapResetController>().AsSelf().WithParameter(ResolvedParameter.ForNamed<IMiniMapController>(Slot310TileMapModule.Controllers.MiniMapWithAutoScroll)).WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithNotWalkingTiles)).InstancePerLifetimeScope();
            // The second registration, exposed only as ISlot310TileMapResetController under
            // ControllerWithoutTileMapUpdate. It differs from the registration above only by also
            // receiving the named data controller. Within one scope the two registrations yield
            // two separate instances, not one shared object.
            builder.RegisterType<Slot310TileMapResetController>().Named<ISlot310TileMapResetController>(Slot310TileMapModule.Controllers.ControllerWithoutTileMapUpdate).WithParameter(ResolvedParameter.ForNamed<IMiniMapController>(Slot310TileMapModule.Controllers.MiniMapWithAutoScroll)).WithParameter(ResolvedParameter.ForNamed<ITileMapDataController>(Slot310TileMapModule.Controllers.ControllerWithoutTileMapUpdate)).WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithNotWalkingTiles)).InstancePerLifetimeScope();

            // Base data provider. Calling Named drops the default self service, so AsSelf adds it
            // back and lets classes ask for Slot310TileMapDataProvider directly. The named and
            // self services share one instance per scope.
            builder.RegisterType<Slot310TileMapDataProvider>().Named<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithWalkingTiles).AsSelf().InstancePerLifetimeScope();
            // Wrapper provider. Its own ITileMapDataProvider constructor parameter receives the
            // "WithWalkingTiles" provider, and it is exposed only under "WithNotWalkingTiles".
            // This module registers no unnamed ITileMapDataProvider, so each consumer here names
            // one of the two.
            builder.RegisterType<Slot310TileMapConsiderNotWalkableTilesProvider>().WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithWalkingTiles)).Named<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithNotWalkingTiles).InstancePerLifetimeScope();

            // The mini-map item factory reads map data through the wrapper provider, not the base
            // one.
            builder.RegisterType<Slot310MiniMapItemFactory>().WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithNotWalkingTiles)).InstancePerLifetimeScope();
            // Per-scope storage. Every class in a scope that takes ITileMapStorage receives the
            // same instance.
            builder.RegisterType<TileMapStorage>().As<ITileMapStorage>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310TileMapFactory>().As<ITileMapFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310TileMapPrizeFactory>().InstancePerLifetimeScope();

            // The remaining groups are registered after the core map services. Each group only
            // adds registrations, so none of them needs the others to have run first.
            RegisterMovement(builder);
            RegisterMiniMap(builder);
            RegisterService(builder);
            RegisterConvertors(builder);

            // Prize and out-of-bounds flows register their workers together with the state-machine
            // bindings that run them.
            RegisterPrizeFlow(builder);
            RegisterOutOfBoundsFlow(builder);
        }

        private void RegisterTileMapConfiguration(ContainerBuilder builder)
        {
            // The configuration factory reads through the wrapper provider and is the
            // ITileMapConfigurationFactory for this module.
            builder.RegisterType<Slot310TileMapConfigurationFactory>().WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Providers.WithNotWalkingTiles)).As<ITileMapConfigurationFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310TileMapConfigurationController>().As<ITileMapConfigurationController>().InstancePerLifetimeScope();
            // The config class is available only by its concrete type, shared within a scope.
            builder.RegisterType<Slot310TileMapConfig>().InstancePerLifetimeScope();
        }

        private void RegisterTileMapItemsFactory(ContainerBuilder builder)
        {
            // The optimization controller takes all its dependencies by type. The bounds
            // controller below is pinned to the wrapper provider.
            builder.RegisterType<Slot310TileMapOptimizationController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310TileMapOptimizationBoundsController>().WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithNotWalkingTiles)).InstancePerLifetimeScope();
            
            // Default ITileMapItemsFactoryController for the map.
            builder.RegisterType<Slot310TileMapItemsFactoryController>().As<ITileMapItemsFactoryController>().InstancePerLifetimeScope();
            // Several classes are registered As<ITileMapItemFactory>. Resolving
            // IEnumerable<ITileMapItemFactory> returns each of them in the order written here.
            // Resolving a single ITileMapItemFactory returns only the last one registered.
            builder.RegisterType<Slot310MapOverlayFactory>().WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithNotWalkingTiles)).As<ITileMapItemFactory>().InstancePerLifetimeScope();

            // Prize item factories for chests (regular and last-row), coins, wheel, bottle and
            // garbage, all added to the same ITileMapItemFactory set.
            builder.RegisterType<Slot310MapChestPrizeFactory>().As<ITileMapItemFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310MapLastRowChestPrizeFactory>().As<ITileMapItemFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310MapCoinPrizeFactory>().As<ITileMapItemFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310MapWheelPrizeFactory>().As<ITileMapItemFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310MapBottlePrizeFactory>().As<ITileMapItemFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310MapGarbagePrizeFactory>().As<ITileMapItemFactory>().InstancePerLifetimeScope();

            // Tile item factories for surface and water join the same set after the prize
            // factories.
            builder.RegisterType<Slot310MapSurfaceTileFactory>().As<ITileMapItemFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310MapWaterTileFactory>().As<ITileMapItemFactory>().InstancePerLifetimeScope();
        }

        private void RegisterMovement(ContainerBuilder builder)
        {
            // The movement worker is known only by the name "Walking", and the state controller
            // below fetches it by that name. It receives the wrapper provider.
            builder.RegisterType<Slot310MovementWorker>().WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithNotWalkingTiles)).Named<IWorker>(Slot310TileMapModule.Workers.Walking).InstancePerLifetimeScope();

            // The only ITileMapSingleMoveProcessor registered in this module.
            builder.RegisterType<NullTileMapSingleMoveProcessor>().As<ITileMapSingleMoveProcessor>().InstancePerLifetimeScope();
            // The movement processor reads through the wrapper provider. The single-move-set
            // processor below takes its dependencies by type.
            builder.RegisterType<Slot310TileMapMovementProcessor>().WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithNotWalkingTiles)).As<ITileMapMovementProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310TileMapSingleMoveSetProcessor>().As<ITileMapSingleMoveSetProcessor>().InstancePerLifetimeScope();
            
            // The shared-infrastructure TileMapMovementController serves
            // ITileMapMovementController.
            builder.RegisterType<TileMapMovementController>().As<ITileMapMovementController>().InstancePerLifetimeScope();
            // One registration exposed as two interfaces. Both resolve to the same instance within
            // a scope, so state changed through one interface is seen through the other.
            builder.RegisterType<Slot310CharacterTileMapMovementController>().As<ICharacterTileMapMovementController>().As<ISlot310CharacterTileMapMovementController>().InstancePerLifetimeScope();
            // Highlight controller, resolvable by concrete type and shared per scope.
            builder.RegisterType<Slot310HighLightController>().InstancePerLifetimeScope();
            // Binds the walking worker into the state machine. The IWorker parameter receives the
            // "Walking" worker. TypedParameter gives the string "Walking" to every constructor
            // parameter of type string.
            builder.RegisterType<WorkerStateMachineController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.Walking)).WithParameter(new TypedParameter(typeof(string), Slot310TileMapModule.Workers.Walking)).As<IStateMachineStateController>().InstancePerLifetimeScope();
        }
        
        private void RegisterMiniMap(ContainerBuilder builder)
        {
            // The shared-infrastructure node factory serves ITileMapNodeFactory for the mini-map.
            builder.RegisterType<TileMapNodeFactory>().As<ITileMapNodeFactory>().InstancePerLifetimeScope();
            // The mini-map component reads the base "WithWalkingTiles" provider. Most other
            // consumers in this module use the wrapper instead.
            builder.RegisterType<Slot310MiniMapComponent>().WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithWalkingTiles)).InstancePerLifetimeScope();
            builder.RegisterType<Slot310MiniMapButtonComponent>().InstancePerLifetimeScope();
            // Default IMiniMapController. The auto-scroll and reset variants below can be reached
            // only by name.
            builder.RegisterType<Slot310MiniMapController>().As<IMiniMapController>().InstancePerLifetimeScope();
            // ExternallyOwned: the container does not dispose these popup controllers. No lifetime
            // is set, so each resolve creates a new instance.
            builder.RegisterType<Slot310MiniMapPopupController>().ExternallyOwned();
            builder.RegisterType<Slot310MiniMapPopupWithAutoScrollController>().ExternallyOwned();
            
            // The auto-scroll variant, requested by name by the reset controllers, the
            // init-to-idle worker and the saved out-of-bounds worker.
            builder.RegisterType<Slot310MiniMapWithAutoScrollController>().Named<IMiniMapController>(Slot310TileMapModule.Controllers.MiniMapWithAutoScroll).InstancePerLifetimeScope();

            // The reset popup is also externally owned and created fresh on each resolve.
            builder.RegisterType<Slot310ResetMiniMapPopupController>().ExternallyOwned();
            // Mini-map controller reachable under the ResetMiniMap name.
            builder.RegisterType<Slot310ResetMiniMapController>().Named<IMiniMapController>(Slot310TileMapModule.Controllers.ResetMiniMap).InstancePerLifetimeScope();

            // The button controller is registered by concrete type, so the generic factory below
            // can resolve it.
            builder.RegisterType<Slot310MiniMapButtonController>().InstancePerLifetimeScope();
            // Wraps the button controller in the generic SlotControllerFactory and exposes it as
            // ISlotControllerFactory. It is therefore included when all ISlotControllerFactory
            // registrations are enumerated.
            builder.RegisterType<SlotControllerFactory<Slot310MiniMapButtonController>>().As<ISlotControllerFactory>().InstancePerLifetimeScope();
            
            // The init-to-idle worker gets the auto-scroll mini-map controller and the base
            // walking-tiles provider. It is stored under the InitToIdle name.
            builder.RegisterType<Slot310InitToIdleWorker>().WithParameter(ResolvedParameter.ForNamed<IMiniMapController>(Slot310TileMapModule.Controllers.MiniMapWithAutoScroll))
                .WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithWalkingTiles)).Named<IWorker>(Slot310TileMapModule.Workers.InitToIdle).InstancePerLifetimeScope();
            // Uses a transition controller rather than a state controller. The worker runs on the
            // transition whose index is built by TransitionIndex.FromType for
            // InitToIdle<SpinResponse> between the "InitGame" and "Idle" state names.
            builder.RegisterType<WorkerTransitionController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.InitToIdle))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), 
                    TransitionIndex.FromType<InitToIdle<SpinResponse>>("InitGame", "Idle"))).As<ITransitionController>().InstancePerLifetimeScope();
        }
        
        private void RegisterService(ContainerBuilder builder)
        {
            // The shared TileMapService is the ITileMapService, one per scope.
            builder.RegisterType<TileMapService>().As<ITileMapService>().InstancePerLifetimeScope();
        }
        
        private void RegisterConvertors(ContainerBuilder builder)
        {
            // DefaultTileMapConverter serves ITileMapConverter. Slot310TileMapConverter is
            // reachable only by its concrete type, so a consumer must request that type to get it.
            builder.RegisterType<DefaultTileMapConverter>().As<ITileMapConverter>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310TileMapConverter>().InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Each helper registers a worker, its state or transition binding, and any popup or
        /// controller the worker uses. Call order fixes the order in which the
        /// IStateMachineStateController registrations are returned from an enumeration.
        /// </summary>
        private void RegisterPrizeFlow(ContainerBuilder builder)
        {
            RegisterJackpotFromChestFlow(builder);
            RegisterCoinsFromChestFlow(builder);
            RegisterCoinsFlow(builder);
            RegisterNothingFlow(builder);
            RegisterGarbageFlow(builder);
            RegisterDigFlow(builder);
            RegisterFinalRowFlow(builder);
            RegisterFreeSpinsFlow(builder);
            RegisterBonusFlow(builder);
        }

        /// <summary>
        /// The wheel and pick-bonus flows are registered first, then the controller that triggers a
        /// bonus.
        /// </summary>
        private void RegisterBonusFlow(ContainerBuilder builder)
        {
            RegisterWheelFlow(builder);
            RegisterPickBonusFlow(builder);
            // The bonus trigger controller reads through the wrapper provider.
            builder.RegisterType<Slot310TriggerBonusController>().WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithNotWalkingTiles)).InstancePerLifetimeScope();
        }

        private void RegisterJackpotFromChestFlow(ContainerBuilder builder)
        {            
            // The jackpot popup is externally owned, so the container never disposes it, and each
            // resolve builds a new one.
            builder.RegisterType<Slot310JackpotPopupController>().ExternallyOwned();
            
            // The jackpot-from-chest controller is shared per scope.
            builder.RegisterType<Slot310JackpotFromChestController>().InstancePerLifetimeScope();
            // No lifetime call, so Autofac's default applies and each resolve of the
            // "JackpotFromChest" worker builds a new instance. The state controller below resolves
            // it once, when that controller is created.
            builder.RegisterType<Slot310WinJackpotFromChestWorker>().WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithNotWalkingTiles)).Named<IWorker>(Slot310TileMapModule.Workers.JackpotFromChest);
            // The state string equals the worker name here.
            builder.RegisterType<WorkerStateMachineController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.JackpotFromChest))
                .WithParameter(new TypedParameter(typeof(string), Slot310TileMapModule.Workers.JackpotFromChest)).As<IStateMachineStateController>().InstancePerLifetimeScope();
        }
        
        private void RegisterCoinsFromChestFlow(ContainerBuilder builder)
        {
            // The coins popup follows the same externally-owned pattern as the jackpot popup.
            builder.RegisterType<Slot310CoinsPopupController>().ExternallyOwned();
            
            builder.RegisterType<Slot310CoinsFromChestController>().InstancePerLifetimeScope();
            // As with the jackpot worker, no lifetime is set, so each resolve creates a new
            // instance. It reads through the wrapper provider.
            builder.RegisterType<Slot310WinCoinsFromChestWorker>().WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithNotWalkingTiles)).Named<IWorker>(Slot310TileMapModule.Workers.CoinsFromChest);
            builder.RegisterType<WorkerStateMachineController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.CoinsFromChest))
                .WithParameter(new TypedParameter(typeof(string), Slot310TileMapModule.Workers.CoinsFromChest)).As<IStateMachineStateController>().InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Builds two parallel sets of free-spins workers. One set uses the scene-loading
        /// controller resolved by the name "HereBeMonsters" and the other uses the one named
        /// "SkullCrossbones".
        /// </summary>
        private void RegisterFreeSpinsFlow(ContainerBuilder builder)
        {
            // The jackpot-on-free-spins worker takes all its dependencies by type.
            builder.RegisterType<Slot310WinJackpotOnFreeSpinsWorker>().Named<IWorker>(Slot310TileMapModule.Workers.JackpotOnFs).InstancePerLifetimeScope();
            
            // Start worker for the "HereBeMonsters" scene. Its int parameter is 1 here and 2 in
            // the twin below, which is the only other difference between the two registrations.
            // Placing the lifetime call before or after Named does not change the registration.
            builder.RegisterType<Slot310StartFsWorker>().WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithNotWalkingTiles))
                .WithParameter(ResolvedParameter.ForNamed<Slot310FreeSpinsSceneLoadingController>("HereBeMonsters")).WithParameter(new TypedParameter(typeof(int), 1))
                .InstancePerLifetimeScope().Named<IWorker>(Slot310TileMapModule.Workers.StartHereBeMonstersFsFromChest);
            builder.RegisterType<Slot310StartFsWorker>().WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithNotWalkingTiles))
                .WithParameter(ResolvedParameter.ForNamed<Slot310FreeSpinsSceneLoadingController>("SkullCrossbones")).WithParameter(new TypedParameter(typeof(int), 2))
                .InstancePerLifetimeScope().Named<IWorker>(Slot310TileMapModule.Workers.StartSkullCrossbonesFsFromChest);
            
            // Recovery workers mirror the start workers, using the same scene names and the same
            // int values. They receive no data-provider parameter.
            builder.RegisterType<Slot310RecoveryFsWorker>().WithParameter(ResolvedParameter.ForNamed<Slot310FreeSpinsSceneLoadingController>("HereBeMonsters"))
                .WithParameter(new TypedParameter(typeof(int), 1)).InstancePerLifetimeScope().Named<IWorker>(Slot310TileMapModule.Workers.RecoveryHereBeMonstersFsFromChest);
            builder.RegisterType<Slot310RecoveryFsWorker>().WithParameter(ResolvedParameter.ForNamed<Slot310FreeSpinsSceneLoadingController>("SkullCrossbones"))
                .WithParameter(new TypedParameter(typeof(int), 2)).InstancePerLifetimeScope().Named<IWorker>(Slot310TileMapModule.Workers.RecoverySkullCrossbonesFsFromChest);
            
            // The nudge worker gets the sound model registered under the name "FreeSpinsSounds".
            builder.RegisterType<Slot310NudgeWorker>().WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds")).InstancePerLifetimeScope().Named<IWorker>(Slot310TileMapModule.Workers.Nudge);
            builder.RegisterType<WorkerStateMachineController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.Nudge))
                .WithParameter(new TypedParameter(typeof(string), Slot310TileMapModule.Workers.Nudge)).As<IStateMachineStateController>().InstancePerLifetimeScope();
            
            // The two end workers differ only in their scene-loading controller. Neither is bound
            // to a state directly; both are reached through the conditional worker below.
            builder.RegisterType<Slot310EndFsWorker>().InstancePerLifetimeScope().WithParameter(ResolvedParameter.ForNamed<Slot310FreeSpinsSceneLoadingController>("HereBeMonsters"))
                .Named<IWorker>(Slot310TileMapModule.Workers.StopHereBeMonstersFsFromChest);
            builder.RegisterType<Slot310EndFsWorker>().InstancePerLifetimeScope().WithParameter(ResolvedParameter.ForNamed<Slot310FreeSpinsSceneLoadingController>("SkullCrossbones"))
                .Named<IWorker>(Slot310TileMapModule.Workers.StopSkullCrossbonesFsFromChest);
            // Lambda registration. Both stop workers and the condition provider are resolved when
            // "EndFreeSpins" is first resolved in a scope, not when the lambda is registered.
            // ConditionalWorker then chooses between the two using the condition key
            // "IsHereBeMonstersFsEnds".
            builder.Register(c => new ConditionalWorker(c.ResolveNamed<IWorker>(Slot310TileMapModule.Workers.StopHereBeMonstersFsFromChest), 
                c.ResolveNamed<IWorker>(Slot310TileMapModule.Workers.StopSkullCrossbonesFsFromChest), 
                c.Resolve<IConditionProvider>(), "IsHereBeMonstersFsEnds")).Named<IWorker>(Slot310TileMapModule.Workers.EndFreeSpins).InstancePerLifetimeScope();
            
            // The state string equals the worker name here.
            builder.RegisterType<WorkerStateMachineController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.JackpotOnFs))
                .WithParameter(new TypedParameter(typeof(string), Slot310TileMapModule.Workers.JackpotOnFs)).As<IStateMachineStateController>().InstancePerLifetimeScope();
            // From here on, the state strings differ from the worker names, for example
            // "StartHereBeMonstersFs" against "StartHereBeMonstersFsFromChest". Renaming a worker
            // constant therefore does not change these state keys.
            builder.RegisterType<WorkerStateMachineController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.StartHereBeMonstersFsFromChest))
                .WithParameter(new TypedParameter(typeof(string), "StartHereBeMonstersFs")).As<IStateMachineStateController>().InstancePerLifetimeScope();
            builder.RegisterType<WorkerStateMachineController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.StartSkullCrossbonesFsFromChest))
                .WithParameter(new TypedParameter(typeof(string), "StartSkullCrossbonesFs")).As<IStateMachineStateController>().InstancePerLifetimeScope();
            builder.RegisterType<WorkerStateMachineController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.RecoveryHereBeMonstersFsFromChest))
                .WithParameter(new TypedParameter(typeof(string), "RecoveryHereBeMonstersFs")).As<IStateMachineStateController>().InstancePerLifetimeScope();
            builder.RegisterType<WorkerStateMachineController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.RecoverySkullCrossbonesFsFromChest))
                .WithParameter(new TypedParameter(typeof(string), "RecoverySkullCrossbonesFs")).As<IStateMachineStateController>().InstancePerLifetimeScope();
            // The "EndOfFreeSpins" state runs the conditional end worker, so a single state covers
            // both scenes.
            builder.RegisterType<WorkerStateMachineController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.EndFreeSpins))
                .WithParameter(new TypedParameter(typeof(string), "EndOfFreeSpins")).As<IStateMachineStateController>().InstancePerLifetimeScope();
        }
        
        private void RegisterCoinsFlow(ContainerBuilder builder)
        {
            // The coins worker has no lifetime call, so each resolve builds a new one. It reads
            // through the wrapper provider.
            builder.RegisterType<Slot310WinCoinsWorker>().WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithNotWalkingTiles)).Named<IWorker>(Slot310TileMapModule.Workers.Coins);
            builder.RegisterType<WorkerStateMachineController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.Coins))
                .WithParameter(new TypedParameter(typeof(string), Slot310TileMapModule.Workers.Coins)).As<IStateMachineStateController>().InstancePerLifetimeScope();
        }

        private void RegisterWheelFlow(ContainerBuilder builder)
        {
            // The wheel worker is reachable only as the named "Wheel" IWorker, one per scope.
            builder.RegisterType<Slot310WheelWorker>().Named<IWorker>(Slot310TileMapModule.Workers.Wheel).InstancePerLifetimeScope();
            // Reuses the recovery free-spins workers from RegisterFreeSpinsFlow. The lambda looks
            // them up at resolve time, so registration order between the two helpers does not
            // matter. The condition key "IsHereBeMonstersAfterBonus" picks which recovery worker
            // runs.
            builder.Register(c => new ConditionalWorker(c.ResolveNamed<IWorker>(Slot310TileMapModule.Workers.RecoveryHereBeMonstersFsFromChest),
                c.ResolveNamed<IWorker>(Slot310TileMapModule.Workers.RecoverySkullCrossbonesFsFromChest), c.Resolve<IConditionProvider>(), "IsHereBeMonstersAfterBonus")).Named<IWorker>(Slot310TileMapModule.Workers.FreeSpinsAfterBonus).InstancePerLifetimeScope();
            // Runs that conditional worker on the transition between the "Bonus" and "Scatter"
            // state names, built from BonusToScatter<SpinResponse>.
            builder.RegisterType<WorkerTransitionController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.FreeSpinsAfterBonus))
                .WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<BonusToScatter<SpinResponse>>("Bonus", "Scatter"))).As<ITransitionController>().InstancePerLifetimeScope();
            // The state string "WheelBonus" differs from the worker name "Wheel".
            builder.RegisterType<WorkerStateMachineController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.Wheel))
                .WithParameter(new TypedParameter(typeof(string), "WheelBonus")).As<IStateMachineStateController>().InstancePerLifetimeScope();
        }
        
        private void RegisterPickBonusFlow(ContainerBuilder builder)
        {
            // The pick-bonus worker uses its name both as its registration name and as its state
            // string.
            builder.RegisterType<Slot310PickBonusWorker>().Named<IWorker>(Slot310TileMapModule.Workers.PickBonus).InstancePerLifetimeScope();
            builder.RegisterType<WorkerStateMachineController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.PickBonus))
                .WithParameter(new TypedParameter(typeof(string), Slot310TileMapModule.Workers.PickBonus)).As<IStateMachineStateController>().InstancePerLifetimeScope();
        }

        private void RegisterGarbageFlow(ContainerBuilder builder)
        {
            // The garbage worker has no lifetime call, so each resolve creates a new one. It reads
            // through the wrapper provider.
            builder.RegisterType<Slot310GarbageWorker>().WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithNotWalkingTiles)).Named<IWorker>(Slot310TileMapModule.Workers.Garbage);
            builder.RegisterType<WorkerStateMachineController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.Garbage))
                .WithParameter(new TypedParameter(typeof(string), Slot310TileMapModule.Workers.Garbage)).As<IStateMachineStateController>().InstancePerLifetimeScope();
            // One garbage id storage per scope, shared by every class in that scope that takes it.
            builder.RegisterType<Slot310GarbageIdStorage>().InstancePerLifetimeScope();
        }
        
        private void RegisterDigFlow(ContainerBuilder builder)
        {
            // The dig worker follows the coins pattern: wrapper provider and no lifetime call.
            builder.RegisterType<Slot310DigWorker>().WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithNotWalkingTiles)).Named<IWorker>(Slot310TileMapModule.Workers.Dig);
            builder.RegisterType<WorkerStateMachineController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.Dig))
                .WithParameter(new TypedParameter(typeof(string), Slot310TileMapModule.Workers.Dig)).As<IStateMachineStateController>().InstancePerLifetimeScope();
        }
        
        private void RegisterNothingFlow(ContainerBuilder builder)
        {
            // The nothing-prize worker takes no named parameters. It is bound below to the state
            // string "NothingWin", not to its own name.
            builder.RegisterType<Slot310PrizeNothingWorker>().Named<IWorker>(Slot310TileMapModule.Workers.Nothing);
            builder.RegisterType<WorkerStateMachineController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.Nothing))
                .WithParameter(new TypedParameter(typeof(string), "NothingWin")).As<IStateMachineStateController>().InstancePerLifetimeScope();
        }
        
        private void RegisterOutOfBoundsFlow(ContainerBuilder builder)
        {
            // Both out-of-bounds workers read through the wrapper provider, and only the saved
            // option also gets the auto-scroll mini-map controller. Neither has a lifetime call.
            builder.RegisterType<Slot310JohnNotSavedOptionWorker>().WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithNotWalkingTiles)).Named<IWorker>(Slot310TileMapModule.Workers.OutOfBoundNotSaved);
            builder.RegisterType<Slot310JohnSavedOptionWorker>().WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Slot310TileMapModule.Providers.WithNotWalkingTiles))
                .WithParameter(ResolvedParameter.ForNamed<IMiniMapController>(Slot310TileMapModule.Controllers.MiniMapWithAutoScroll)).Named<IWorker>(Slot310TileMapModule.Workers.OutOfBoundSaved);
            // The state strings "OutOfBoundsNotSavedOption" and "OutOfBoundsSavedOption" differ
            // from the worker names.
            builder.RegisterType<WorkerStateMachineController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.OutOfBoundNotSaved))
                .WithParameter(new TypedParameter(typeof(string), "OutOfBoundsNotSavedOption")).As<IStateMachineStateController>().InstancePerLifetimeScope();
            builder.RegisterType<WorkerStateMachineController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.OutOfBoundSaved))
                .WithParameter(new TypedParameter(typeof(string), "OutOfBoundsSavedOption")).As<IStateMachineStateController>().InstancePerLifetimeScope();
            // The out-of-bounds controller is shared per scope.
            builder.RegisterType<Slot310JohnOutOfBoundsController>().InstancePerLifetimeScope();
        }
        
        private void RegisterFinalRowFlow(ContainerBuilder builder)
        {
            // The finish popup is externally owned and created fresh on each resolve.
            builder.RegisterType<Slot310FinishPopupController>().ExternallyOwned();
            // The final-row controller gets the named reset controller. That reset controller uses
            // the data controller registered under ControllerWithoutTileMapUpdate instead of the
            // default one.
            builder.RegisterType<Slot310FinalRowController>().WithParameter(ResolvedParameter.ForNamed<ISlot310TileMapResetController>(Slot310TileMapModule.Controllers.ControllerWithoutTileMapUpdate)).InstancePerLifetimeScope();
            // The final-row worker has no lifetime call and is bound below to the "Final" state.
            builder.RegisterType<Slot310FinalRowWorker>().Named<IWorker>(Slot310TileMapModule.Workers.FinalRow);
            builder.RegisterType<WorkerStateMachineController>().WithParameter(ResolvedParameter.ForNamed<IWorker>(Slot310TileMapModule.Workers.FinalRow))
                .WithParameter(new TypedParameter(typeof(string), "Final")).As<IStateMachineStateController>().InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Name constants for the named controller registrations. Using them on both sides keeps
        /// registrations and ForNamed lookups matched; a lookup name with no matching registration
        /// makes resolving its consumer fail.
        /// </summary>
        private static class Controllers
        {
            public const string MiniMapWithAutoScroll = "MiniMapWithAutoScroll";
            public const string ResetMiniMap = "ResetMiniMap";
            public const string ControllerWithoutTileMapUpdate = "ControllerWithoutTileMapUpdate";
        }
        
        /// <summary>
        /// Provider names. WithWalkingTiles marks the base Slot310TileMapDataProvider, and
        /// WithNotWalkingTiles marks the wrapper built on top of it.
        /// </summary>
        private static class Providers
        {
            public const string WithWalkingTiles = "WithWalkingTiles";
            public const string WithNotWalkingTiles = "WithNotWalkingTiles";
        }
        
        /// <summary>
        /// Names of the IWorker registrations. Some are also passed as the state string to
        /// WorkerStateMachineController, so changing one of those changes a state key as well.
        /// </summary>
        private static class Workers
        {
            public const string Walking = "Walking";
            public const string InitToIdle = "InitToIdle";
            public const string JackpotFromChest = "JackpotFromChest";
            public const string JackpotOnFs = "JackpotOnFs";
            public const string CoinsFromChest = "CoinsFromChest";
            public const string StartHereBeMonstersFsFromChest = "StartHereBeMonstersFsFromChest";
            public const string StartSkullCrossbonesFsFromChest = "StartSkullCrossbonesFsFromChest";
            public const string RecoveryHereBeMonstersFsFromChest = "RecoveryHereBeMonstersFsFromChest";
            public const string RecoverySkullCrossbonesFsFromChest = "RecoverySkullCrossbonesFsFromChest";
            public const string StopHereBeMonstersFsFromChest = "StopHereBeMonstersFsFromChest";
            public const string StopSkullCrossbonesFsFromChest = "StopSkullCrossbonesFsFromChest";
            /// <summary>
            /// Names the conditional worker that chooses between the two stop workers.
            /// </summary>
            public const string EndFreeSpins = "EndFreeSpins";
            public const string Coins = "Coins";
            public const string Nudge = "Nudge";
            public const string Wheel = "Wheel";
            /// <summary>
            /// Names the conditional worker that runs on the Bonus-to-Scatter transition.
            /// </summary>
            public const string FreeSpinsAfterBonus = "FreeSpinsAfterBonus";
            public const string PickBonus = "PickBonus";
            public const string Garbage = "Garbage";
            public const string Nothing = "Nothing";
            public const string Dig = "Dig";
            public const string OutOfBoundNotSaved = "OutOfBoundNotSaved";
            public const string OutOfBoundSaved = "OutOfBoundSaved";
            public const string FinalRow = "FinalRow";
        }
    }
}
