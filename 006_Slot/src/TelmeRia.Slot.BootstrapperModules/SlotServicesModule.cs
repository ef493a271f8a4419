/*
 * Registers the slot side's services, controllers and per-machine builder factories into an
 * Autofac container builder, most of them as one shared instance per container. Nothing is created
 * while Load runs: each component is built when it is first resolved, except those marked
 * AutoActivate, which the container creates as soon as it is built. Some registrations also set
 * static state, because resolving the ScreenManager sets the shared coordinate system and
 * activating the BlockingActionQueue sets its Instance, so code that reads those statics depends
 * on the container having made those objects first. Social jackpot tickers are found by reflection
 * over a constants class and registered by name, and the machine builder factories are registered
 * under integer keys that a caller resolves by machine id.
 */
using System.Linq;
using Autofac;
using Monosyne;
using Slots.Common;
using Slots.Common.API;
using Slots.Common.API.CheatValueProvider;
using Slots.Common.Machines;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.Slot;
using Slots.Common.Utils;
using TelmeRia.Shared;
using TelmeRia.Shared.ServiceFacade;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// What the game's container gives the slots at start: the machine service and the game service on it, the
    /// game-thread dispatcher, the screen, the slot's resources, the request and response facades, the reels game
    /// factory with its config managers, the slot game and its bootstrapper, and the builder factory of each machine
    /// whose builder is in the build, keyed by the machine's id (the lobby's opening of a machine asks for it).
    /// </summary>
    public class SlotServicesModule : Module
    {
        /// <summary>
        /// Autofac calls this with the builder the module was registered into. Order of
        /// registrations matters only where the same service, name or key is registered twice, and
        /// then the later registration is the one a single resolve returns. SingleInstance hands
        /// every consumer in the container the same object. InstancePerLifetimeScope gives one
        /// object per scope. Registrations with no lifetime call get a new object on every resolve.
        /// ExternallyOwned leaves disposal to whoever resolved the object, not to the container.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Single shared provider, so every consumer of ICheatValueProvider reads and writes
            // the same state for the life of the container.
            builder.RegisterType<CheatValueProvider>().As<ICheatValueProvider>().SingleInstance();
            // The machine service API, the smart-bet API and the fast-spin configuration are each
            // one instance per container, and consumers reach them only through their interfaces.
            builder.RegisterType<MachineServiceApi>().As<IMachineServiceApi>().SingleInstance();
            builder.RegisterType<SmartBetApi>().As<ISmartBetApi>().SingleInstance();
            builder.RegisterType<Slots.Common.FastSpin.Configuration.FastSpinConfigurationProvider>().As<Slots.Common.FastSpin.Configuration.IFastSpinConfigurationProvider>().SingleInstance();
            // the dynamic assets (the slots' popups, paytables and which assets a slot has) through the assets API
            builder.RegisterType<DynamicAssetsApi>().As<Slots.Common.API.Abstract.IDynamicAssetsApi>().SingleInstance();
            // One image loader for the container. Whatever it holds between calls is shared by
            // every consumer of IWebImageLoader.
            builder.RegisterType<Slots.Common.Models.WebImageLoader>().As<Slots.Common.Models.IWebImageLoader>().SingleInstance();
            // The dynamic assets service and the provider of supported dynamic asset types are
            // shared singletons, like the assets API registered just above.
            builder.RegisterType<DynamicAssetsService>().As<IDynamicAssetsService>().SingleInstance();
            builder.RegisterType<Slots.Common.Slot.DynamicAssets.SlotSupportedDynamicAssetsTypeProvider>().As<Slots.Common.Slot.DynamicAssets.ISlotSupportedDynamicAssetTypesProvider>().SingleInstance();
            // One shared storage object, so data one slot component puts in it is visible to any
            // other component that resolves ISlotSharedDataStorage from the same container.
            builder.RegisterType<TelmeRia.Shared.SharedServices.SlotSharedDataStorage>().As<TelmeRia.Shared.SharedServices.ISlotSharedDataStorage>().SingleInstance();
            // The game service is a singleton; every consumer of IGameService gets this one
            // object.
            builder.RegisterType<GameService>().As<IGameService>().SingleInstance();
            // Built by a lambda rather than by type so that it can pass the resolved Game's
            // Platform.GameThreadEnvironment into the constructor. ResolveOptional passes null
            // when no IDynamicConfig is registered instead of failing, so Dispatcher gets a null
            // config in that case. Resolve<Game> has no such fallback and throws if Game can't be
            // resolved. As a singleton, the environment and config are read once, on the first
            // resolve of IDispatcher.
            builder.Register(c => new Dispatcher(c.Resolve<Game>().Platform.GameThreadEnvironment, c.ResolveOptional<Slots.Common.Config.IDynamicConfig>()))
                .As<IDispatcher>().SingleInstance();
            // Exposes SlotsGame's DeviceScreen under the property's own type, not under an
            // interface. The lambda runs on each resolve and returns whatever the property holds
            // at that moment. ExternallyOwned keeps the container from disposing a screen that
            // SlotsGame owns.
            builder.Register(c => c.Resolve<SlotsGame>().DeviceScreen).ExternallyOwned();
            // The ScreenManager is built by hand because it needs the screen's resource size and
            // has a side effect on static state. SingleInstance makes this lambda run once per
            // container, so the statics are set once, and only when something first resolves
            // ScreenManager or IScreenManager.
            builder.Register(c =>
            {
                // ResourcesSize is read once, at first resolve. A later change of the device
                // screen's resource size is not reflected in this ScreenManager.
                var size = c.Resolve<SlotsGame>().DeviceScreen.ResourcesSize;
                // Both the integer and the float rectangle start at the origin and span the full
                // resource size. For a size of 1920 by 1080, each covers (0,0) to (1920,1080).
                var screenManager = new ScreenManager(new Rectangle(0, 0, size.Width, size.Height), new RectangleF(0, 0, size.Width, size.Height));
                // The coordinate system that the slots' scenes (and their reels configs) are laid out in.
                Utils.CoordinateSystem = Slots.Common.Utils.Machines.UtilsV3.CoordinateSystem = screenManager.CoordinateSystem;
                // The same instance is returned for both ScreenManager and IScreenManager, because
                // both services come from this one singleton registration.
                return screenManager;
            }).AsSelf().As<IScreenManager>().SingleInstance();

            // One action activator factory for the container.
            builder.RegisterType<ActionActivatorFactory>().As<IActionActivatorFactory>().SingleInstance();
            // A new aggregator per resolve, so each consumer owns its own and no resource state is
            // shared between consumers through this registration.
            builder.RegisterType<SlotResourceAggregator>().As<ISlotResourceAggregator>().InstancePerDependency();
            // Like the aggregator, each consumer gets a fresh request facade, while the
            // request-provider factory and the machine service facade below are shared singletons.
            builder.RegisterType<SlotRequestFacade>().As<ISlotRequestFacade>().InstancePerDependency();
            builder.RegisterType<MachineRequestProviderFactory>().As<IMachineRequestProviderFactory>().SingleInstance();
            builder.RegisterType<MachineServiceFacade>().As<IMachineServiceFacade>().SingleInstance();
            // Registered under the interface from the Core.ReelNetAPI namespace, so only consumers
            // asking for that exact interface receive this factory.
            builder.RegisterType<NetAPIProviderFactory>().As<Core.ReelNetAPI.IProviderFactory>().SingleInstance();
            // the Maas machines' provider registrars read the start answer, once turned into the machine service's, with it
            builder.RegisterType<TelmeRia.Slot.ReelNetAPI.Providers.StartGameResponseProvider>().SingleInstance();

            // OnActivating runs on every activation of the factory and resolves ScreenManager only
            // for its effect. That forces the ScreenManager singleton, and with it the static
            // coordinate systems, to exist before any ReelsGameFactory is handed out. The resolved
            // value is discarded. A new factory is made per resolve, and ExternallyOwned leaves
            // its disposal to the caller.
            builder.RegisterType<ReelsGameFactory>().OnActivating(e => e.Context.Resolve<ScreenManager>()).ExternallyOwned();
            // The single-engine and multi-engine config managers are separate singletons behind
            // separate interfaces, so a consumer of one never receives the other.
            builder.RegisterType<SingleEngineConfigManager>().As<ISlotConfigManager>().SingleInstance();
            builder.RegisterType<MultiEngineConfigManager>().As<IMultiEngineConfigManager>().SingleInstance();
            // One config-loading controller for the container, whose state is shared by every
            // consumer.
            builder.RegisterType<TelmeRia.Shared.Slot.Components.SlotConfigLoadingController>().As<TelmeRia.Shared.Slot.Components.ISlotConfigLoadingController>().SingleInstance();
            // AsSelf and the interface come from one registration, so CurrentSlotIdStorage and
            // ICurrentSlotIdStorage resolve to the same object and a slot id stored through one is
            // read back through the other.
            builder.RegisterType<CurrentSlotIdStorage>().AsSelf().As<ICurrentSlotIdStorage>().SingleInstance();
            // Same pattern as above: the concrete type and ILastPlayedBetStorage share one
            // instance, so the stored bet is the same whichever service a consumer asks for.
            builder.RegisterType<LastPlayedBetStorage>().AsSelf().As<ILastPlayedBetStorage>().SingleInstance();
            // One facelift feature checker for the container.
            builder.RegisterType<Slots.Common.Scene.Resources.FaceliftFeatureChecker>().As<Slots.Common.Scene.Resources.IFaceliftFeatureChecker>().SingleInstance();
            // One registration exposed as two interfaces, so the keeper a consumer fills through
            // ISkinableUnitKeeper is the same object others read through ISkinableUnitProvider.
            // Registering the two separately would give two unconnected instances.
            builder.RegisterType<Slots.Common.SpinSkin.SkinableUnitKeeper>().As<Slots.Common.SpinSkin.ISkinableUnitKeeper>().As<Slots.Common.SpinSkin.ISkinableUnitProvider>().SingleInstance();
            // One rate-us manager for the container, shared by all its consumers.
            builder.RegisterType<RateUsManager>().As<IRateUsManager>().SingleInstance();
            // the popup controllers that the machine popup manager makes (SlotsBaseModule, which nothing loads, registers the first; nothing registers the rate-us and bonus-recovery ones)
            builder.RegisterType<TelmeRia.Shared.Popups.SomethingWentWrong.SlotSomethingWentWrongPopupController>().ExternallyOwned();
            // Like the controller registered above it and the one below it, each resolve makes a
            // new popup controller, and ExternallyOwned means the container never disposes it.
            // Whoever resolves it is responsible for cleanup.
            builder.RegisterType<ZALVETIA.Common.UI.UserInterface.Popups.RateUsPopups.RateUsPopupController>().ExternallyOwned();
            builder.RegisterType<TelmeRia.Shared.Popups.BonusRecovery.BonusRecoveryPopupController>().ExternallyOwned();
            // One out-of-coins controller for the container.
            builder.RegisterType<OutOfCoinsController>().As<IOutOfCoinsController>().SingleInstance();
            // One controller factory per lifetime scope. A child scope gets its own factory
            // instead of sharing the root's.
            builder.RegisterType<Slots.Common.Controllers.ControllerFactory>().As<Slots.Common.Controllers.IControllerFactory>().InstancePerLifetimeScope();
            // the blocking action queue that the machines' popups go through (MachineOpenPopupManager), and its command injector: both are read through their Instance
            builder.RegisterType<Slots.Common.BlockingAction.WaitableQueue>().As<Slots.Common.BlockingAction.IWaitableQueue>().SingleInstance();
            // AsSelf and the interface share one singleton. OnActivated publishes it to the static
            // Instance once it is built, and AutoActivate builds it as soon as the container is
            // built. Together these make Instance usable without anything resolving the queue
            // first. A second container built from this module would overwrite Instance with its
            // own queue.
            builder.RegisterType<Slots.Common.BlockingAction.BlockingActionQueue>().AsSelf().As<Slots.Common.BlockingAction.IBlockingActionQueue>().SingleInstance()
                .OnActivated(e => Slots.Common.BlockingAction.BlockingActionQueue.Instance = e.Instance).AutoActivate();
            // Registered only as itself and auto-activated, so the container creates it when it is
            // built even though nothing asks for it. Its constructor dependencies, which may
            // include the queue above, are resolved at that moment.
            builder.RegisterType<Slots.Common.BlockingAction.BlockingActionsCommandInjector>().SingleInstance().AutoActivate();
            // One popup manager per lifetime scope, so each scope that opens machine popups has
            // its own manager and its own state.
            builder.RegisterType<TelmeRia.Shared.Popups.MachineOpenPopupManager>().As<TelmeRia.Shared.Popups.IMachineOpenPopupManager>().InstancePerLifetimeScope();
            // The slot popup controller is shared across the whole container. The stage popup
            // controller below is made once per lifetime scope.
            builder.RegisterType<TelmeRia.Slot.Components.PopupsComponents.SlotPopupController>().SingleInstance();
            builder.RegisterType<TelmeRia.Slot.Components.PopupsComponents.SlotStagePopupController>().InstancePerLifetimeScope();
            // the listener that shows the popups SlotPopupController hands over (SlotEvents.ShowPopupV3Event): nothing handled them
            builder.RegisterType<TelmeRia.Slot.Components.PopupsComponents.SlotPopupV3EventListener>().SingleInstance().AutoActivate();
            // Auto-activated like the popup listener above it: created when the container is
            // built, so it is present before any event can be raised. It is registered only as
            // itself.
            builder.RegisterType<TelmeRia.Slot.Components.PopupsComponents.ShowGlobalOverlayEventListener>().SingleInstance().AutoActivate();
            // IFreeDoubleXpManager is served by NoFreeDoubleXpManager, as one instance per
            // container.
            builder.RegisterType<NoFreeDoubleXpManager>().As<IFreeDoubleXpManager>().SingleInstance();
            // The graphics slot game, the multi-engine slot game and the slot bootstrapper are
            // each new per resolve and externally owned, so the caller that resolves them must
            // also release them.
            builder.RegisterType<GraphicsSlotGame>().ExternallyOwned();
            builder.RegisterType<TelmeRia.Slot.MultiEngine.MultiEngineSlotGame>().ExternallyOwned();
            builder.RegisterType<SlotBootstrapper>().ExternallyOwned();
            // One footer free-spins total-win controller per lifetime scope.
            builder.RegisterType<TelmeRia.Shared.Slot.Footer.FooterFreeSpinsTotalWinController>().As<TelmeRia.Shared.Slot.Footer.IFooterFreeSpinsTotalWinController>().InstancePerLifetimeScope();
            // the machine's resource names, as its slot params give them (machine 355's icons holder position provider takes them)
            builder.Register(c => c.Resolve<IGraphicsSlotParams>().ResourceConvention).As<IResourceNameConvention>().ExternallyOwned();

            // the machines' social jackpots (SlotNNN<Name>Jackpot, SocialJackpotConstants): a ticker each, named by its constant, for its machine
            foreach (var name in typeof(Slots.Common.Machines.SocialJackpot.SocialJackpotConstants).GetFields().Select(f => (string)f.GetRawConstantValue()))
            {
                // Substring skips the first four characters, the length of "Slot", without
                // checking what they are. TakeWhile then keeps the digits that follow and stops at
                // the first non-digit. For example, a value "Slot123Jackpot" gives "123Jackpot",
                // then "123", then 123. A value with no digits after those four characters makes
                // int.Parse throw FormatException, and a value shorter than four characters makes
                // Substring throw. Either way, building the container fails. GetRawConstantValue
                // also throws for any public field that isn't a constant, so every public field of
                // the class must be a string constant.
                var machineId = int.Parse(new string(name.Substring("Slot".Length).TakeWhile(char.IsDigit).ToArray()));
                // machineId is declared inside the loop body, so each lambda captures its own id.
                // Each ticker is built on first resolve with its own interpolation controller for
                // that id. The two Named calls belong to one SingleInstance registration, so the
                // ticker and the data provider resolved under the same name are one object.
                // Resolving a name with no such constant fails. If two constants had the same
                // value, the later registration would be the one resolved under that name.
                builder.Register(c => new Slots.Common.Machines.SocialJackpot.Ticker.DefaultSocialJackpotTicker(c.Resolve<Slots.Common.FeatureChecker.IFeaturesChecker>(),
                        new Slots.Common.Machines.SocialJackpot.Interpolator.SocialJackpotPrizePoolInterpolationController(machineId), machineId, Slots.Common.FeatureChecker.FeatureType.SocialJackpot))
                    .Named<Slots.Common.Machines.SocialJackpot.Ticker.ISocialJackpotTicker>(name).Named<Slots.Common.API.Model.SocialJackpot.ISocialJackpotDataProvider>(name).SingleInstance();
            }

            // Nested modules load into this same builder, so their registrations join this
            // container. If they register a service that is also registered here, whichever
            // registration comes last wins for a single resolve.
            builder.RegisterModule<TelmeRia.Shared.BootstrapperModules.SlotEnvironmentModule>();
            builder.RegisterModule<TelmeRia.Shared.Slot.Components.PolylineSheetInfra.Module.PolylineSheetLoaderModule>();
            // Each machine factory is keyed by its machine id, so resolving
            // IComponentsBuilderFactory with key 59 yields a SlotBuilderFactory whose delegate
            // makes a Slot59Builder from the b it is given. The lambda ignores c, so this factory
            // gets no container dependencies, and a new SlotBuilderFactory is made on each
            // resolve. An id with no keyed entry has no factory to resolve.
            builder.Register(c => new SlotBuilderFactory(b => new Slot59Builder(b))).Keyed<IComponentsBuilderFactory>(59);
            builder.Register(c => new SlotBuilderFactory(b => new Slot253Builder(b))).Keyed<IComponentsBuilderFactory>(253);
            builder.Register(c => new SlotBuilderFactory(b => new Slot4Builder(b))).Keyed<IComponentsBuilderFactory>(4);
            builder.Register(c => new SlotBuilderFactory(b => new Slot14Builder(b))).Keyed<IComponentsBuilderFactory>(14);
            builder.Register(c => new SlotBuilderFactory(b => new Slot22Builder(b))).Keyed<IComponentsBuilderFactory>(22);
            builder.Register(c => new SlotBuilderFactory(b => new Slot29Builder(b))).Keyed<IComponentsBuilderFactory>(29);
            builder.Register(c => new SlotBuilderFactory(b => new Slot38Builder(b))).Keyed<IComponentsBuilderFactory>(38);
            builder.Register(c => new SlotBuilderFactory(b => new Slot42Builder(b))).Keyed<IComponentsBuilderFactory>(42);
            builder.Register(c => new SlotBuilderFactory(b => new Slot49Builder(b))).Keyed<IComponentsBuilderFactory>(49);
            builder.Register(c => new SlotBuilderFactory(b => new Slot55Builder(b))).Keyed<IComponentsBuilderFactory>(55);
            builder.Register(c => new SlotBuilderFactory(b => new Slot57Builder(b))).Keyed<IComponentsBuilderFactory>(57);
            builder.Register(c => new SlotBuilderFactory(b => new Slot61Builder(b))).Keyed<IComponentsBuilderFactory>(61);
            builder.Register(c => new SlotBuilderFactory(b => new Slot66Builder(b))).Keyed<IComponentsBuilderFactory>(66);
            builder.Register(c => new SlotBuilderFactory(b => new Slot77Builder(b))).Keyed<IComponentsBuilderFactory>(77);
            builder.Register(c => new SlotBuilderFactory(b => new Slot78Builder(b))).Keyed<IComponentsBuilderFactory>(78);
            builder.Register(c => new SlotBuilderFactory(b => new Slot82Builder(b))).Keyed<IComponentsBuilderFactory>(82);
            builder.Register(c => new SlotBuilderFactory(b => new Slot84Builder(b))).Keyed<IComponentsBuilderFactory>(84);
            builder.Register(c => new SlotBuilderFactory(b => new Slot121Builder(b))).Keyed<IComponentsBuilderFactory>(121);
            builder.Register(c => new SlotBuilderFactory(b => new Slot136Builder(b))).Keyed<IComponentsBuilderFactory>(136);
            builder.Register(c => new SlotBuilderFactory(b => new Slot251Builder(b))).Keyed<IComponentsBuilderFactory>(251);
            builder.Register(c => new SlotBuilderFactory(b => new Slot211Builder(b))).Keyed<IComponentsBuilderFactory>(211);
            builder.Register(c => new SlotBuilderFactory(b => new Slot215Builder(b))).Keyed<IComponentsBuilderFactory>(215);
            builder.Register(c => new SlotBuilderFactory(b => new Slot223Builder(b))).Keyed<IComponentsBuilderFactory>(223);
            builder.Register(c => new SlotBuilderFactory(b => new Slot348Builder(b))).Keyed<IComponentsBuilderFactory>(348);
            builder.Register(c => new SlotBuilderFactory(b => new Slot238Builder(b))).Keyed<IComponentsBuilderFactory>(238);
            builder.Register(c => new SlotBuilderFactory(b => new Slot274Builder(b))).Keyed<IComponentsBuilderFactory>(274);
            builder.Register(c => new SlotBuilderFactory(b => new Slot74Builder(b))).Keyed<IComponentsBuilderFactory>(74);
            builder.Register(c => new SlotBuilderFactory(b => new Slot99Builder(b))).Keyed<IComponentsBuilderFactory>(99);
            builder.Register(c => new SlotBuilderFactory(b => new Slot119Builder(b))).Keyed<IComponentsBuilderFactory>(119);
            builder.Register(c => new SlotBuilderFactory(b => new Slot3Builder(b))).Keyed<IComponentsBuilderFactory>(3);
            builder.Register(c => new SlotBuilderFactory(b => new Slot79Builder(b))).Keyed<IComponentsBuilderFactory>(79);
            builder.Register(c => new SlotBuilderFactory(b => new Slot105Builder(b))).Keyed<IComponentsBuilderFactory>(105);
            builder.Register(c => new SlotBuilderFactory(b => new Slot114Builder(b))).Keyed<IComponentsBuilderFactory>(114);
            builder.Register(c => new SlotBuilderFactory(b => new Slot124Builder(b))).Keyed<IComponentsBuilderFactory>(124);
            builder.Register(c => new SlotBuilderFactory(b => new Slot255Builder(b))).Keyed<IComponentsBuilderFactory>(255);
            builder.Register(c => new SlotBuilderFactory(b => new Slot221Builder(b))).Keyed<IComponentsBuilderFactory>(221);
            builder.Register(c => new SlotBuilderFactory(b => new Slot244Builder(b))).Keyed<IComponentsBuilderFactory>(244);
            builder.Register(c => new SlotBuilderFactory(b => new Slot217Builder(b))).Keyed<IComponentsBuilderFactory>(217);
            builder.Register(c => new SlotBuilderFactory(b => new Slot254Builder(b))).Keyed<IComponentsBuilderFactory>(254);
            builder.Register(c => new SlotBuilderFactory(b => new Slot109Builder(b))).Keyed<IComponentsBuilderFactory>(109);
            builder.Register(c => new SlotBuilderFactory(b => new Slot116Builder(b))).Keyed<IComponentsBuilderFactory>(116);
            builder.Register(c => new SlotBuilderFactory(b => new Slot231Builder(b))).Keyed<IComponentsBuilderFactory>(231);
            builder.Register(c => new SlotBuilderFactory(b => new Slot257Builder(b))).Keyed<IComponentsBuilderFactory>(257);
            builder.Register(c => new SlotBuilderFactory(b => new Slot137Builder(b))).Keyed<IComponentsBuilderFactory>(137);
            builder.Register(c => new SlotBuilderFactory(b => new Slot149Builder(b))).Keyed<IComponentsBuilderFactory>(149);
            builder.Register(c => new SlotBuilderFactory(b => new Slot118Builder(b))).Keyed<IComponentsBuilderFactory>(118);
            builder.Register(c => new SlotBuilderFactory(b => new Slot167Builder(b))).Keyed<IComponentsBuilderFactory>(167);
            builder.Register(c => new SlotBuilderFactory(b => new Slot83Builder(b))).Keyed<IComponentsBuilderFactory>(83);
            // The Maas factories use RegisterType instead of a lambda, so Autofac builds them
            // itself and fills their constructor dependencies from the container on each resolve.
            // As with the lambdas, the integer key must equal the machine id that the lookup uses.
            builder.RegisterType<TelmeRia.Slot.Slot.Slot388.Slot388MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(388);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot355.Slot355MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(355);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot336.Slot336MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(336);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot377.Slot377MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(377);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot401.Slot401MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(401);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot411.Slot411MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(411);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot349.Slot349MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(349);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot361.Slot361MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(361);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot367.Slot367MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(367);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot366.Slot366MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(366);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot376.Slot376MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(376);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot354.Slot354MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(354);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot409.Slot409MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(409);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot414.Slot414MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(414);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot369.Slot369MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(369);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot394.Slot394MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(394);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot399.Slot399MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(399);
            // The list returns to the delegate-based SlotBuilderFactory. Keys and builder numbers
            // still match one to one, as the lambdas above do.
            builder.Register(c => new SlotBuilderFactory(b => new Slot306Builder(b))).Keyed<IComponentsBuilderFactory>(306);
            builder.Register(c => new SlotBuilderFactory(b => new Slot292Builder(b))).Keyed<IComponentsBuilderFactory>(292);
            builder.Register(c => new SlotBuilderFactory(b => new Slot307Builder(b))).Keyed<IComponentsBuilderFactory>(307);
            builder.Register(c => new SlotBuilderFactory(b => new Slot286Builder(b))).Keyed<IComponentsBuilderFactory>(286);
            // This factory has its own type, registered like the Maas factories, so its
            // constructor dependencies come from the container rather than from a wrapped
            // delegate.
            builder.RegisterType<Slot290BuilderFactory>().Keyed<IComponentsBuilderFactory>(290);
            // Another Maas factory, keyed 393 like its namespace.
            builder.RegisterType<TelmeRia.Slot.Slot.Slot393.Slot393MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(393);
            builder.Register(c => new SlotBuilderFactory(b => new Slot275Builder(b))).Keyed<IComponentsBuilderFactory>(275);
            builder.Register(c => new SlotBuilderFactory(b => new Slot341Builder(b))).Keyed<IComponentsBuilderFactory>(341);
            builder.Register(c => new SlotBuilderFactory(b => new Slot364Builder(b))).Keyed<IComponentsBuilderFactory>(364);
            builder.Register(c => new SlotBuilderFactory(b => new Slot373Builder(b))).Keyed<IComponentsBuilderFactory>(373);
            builder.Register(c => new SlotBuilderFactory(b => new Slot374Builder(b))).Keyed<IComponentsBuilderFactory>(374);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot371.Slot371MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(371);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot403.Slot403MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(403);
            builder.Register(c => new SlotBuilderFactory(b => new Slot73Builder(b))).Keyed<IComponentsBuilderFactory>(73);
            builder.Register(c => new SlotBuilderFactory(b => new Slot204Builder(b))).Keyed<IComponentsBuilderFactory>(204);
            builder.Register(c => new SlotBuilderFactory(b => new Slot150Builder(b))).Keyed<IComponentsBuilderFactory>(150);
            builder.Register(c => new SlotBuilderFactory(b => new Slot226Builder(b))).Keyed<IComponentsBuilderFactory>(226);
            builder.Register(c => new SlotBuilderFactory(b => new Slot125Builder(b))).Keyed<IComponentsBuilderFactory>(125);
            builder.Register(c => new SlotBuilderFactory(b => new Slot139Builder(b))).Keyed<IComponentsBuilderFactory>(139);
            builder.Register(c => new SlotBuilderFactory(b => new Slot202Builder(b))).Keyed<IComponentsBuilderFactory>(202);
            builder.Register(c => new SlotBuilderFactory(b => new Slot265Builder(b))).Keyed<IComponentsBuilderFactory>(265);
            builder.Register(c => new SlotBuilderFactory(b => new Slot171Builder(b))).Keyed<IComponentsBuilderFactory>(171);
            builder.Register(c => new SlotBuilderFactory(b => new Slot186Builder(b))).Keyed<IComponentsBuilderFactory>(186);
            builder.Register(c => new SlotBuilderFactory(b => new Slot184Builder(b))).Keyed<IComponentsBuilderFactory>(184);
            builder.Register(c => new SlotBuilderFactory(b => new Slot188Builder(b))).Keyed<IComponentsBuilderFactory>(188);
            builder.Register(c => new SlotBuilderFactory(b => new Slot363Builder(b))).Keyed<IComponentsBuilderFactory>(363);
            builder.Register(c => new SlotBuilderFactory(b => new Slot305Builder(b))).Keyed<IComponentsBuilderFactory>(305);
            builder.Register(c => new SlotBuilderFactory(b => new Slot360Builder(b))).Keyed<IComponentsBuilderFactory>(360);
            builder.Register(c => new SlotBuilderFactory(b => new Slot189Builder(b))).Keyed<IComponentsBuilderFactory>(189);
            builder.Register(c => new SlotBuilderFactory(b => new Slot180Builder(b))).Keyed<IComponentsBuilderFactory>(180);
            builder.Register(c => new SlotBuilderFactory(b => new Slot220Builder(b))).Keyed<IComponentsBuilderFactory>(220);
            builder.Register(c => new SlotBuilderFactory(b => new Slot233Builder(b))).Keyed<IComponentsBuilderFactory>(233);
            builder.Register(c => new SlotBuilderFactory(b => new Slot246Builder(b))).Keyed<IComponentsBuilderFactory>(246);
            builder.Register(c => new SlotBuilderFactory(b => new Slot344Builder(b))).Keyed<IComponentsBuilderFactory>(344);
            builder.Register(c => new SlotBuilderFactory(b => new Slot337Builder(b))).Keyed<IComponentsBuilderFactory>(337);
            // The Maas factories registered here, for 379, 370 and 404, are built by Autofac with
            // injected dependencies. The surrounding SlotBuilderFactory lambdas are not.
            builder.RegisterType<TelmeRia.Slot.Slot.Slot379.Slot379MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(379);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot370.Slot370MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(370);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot404.Slot404MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(404);
            builder.Register(c => new SlotBuilderFactory(b => new Slot203Builder(b))).Keyed<IComponentsBuilderFactory>(203);
            builder.Register(c => new SlotBuilderFactory(b => new Slot284Builder(b))).Keyed<IComponentsBuilderFactory>(284);
            builder.Register(c => new SlotBuilderFactory(b => new Slot152Builder(b))).Keyed<IComponentsBuilderFactory>(152);
            builder.Register(c => new SlotBuilderFactory(b => new Slot179Builder(b))).Keyed<IComponentsBuilderFactory>(179);
            builder.Register(c => new SlotBuilderFactory(b => new Slot111Builder(b))).Keyed<IComponentsBuilderFactory>(111);
            builder.Register(c => new SlotBuilderFactory(b => new Slot126Builder(b))).Keyed<IComponentsBuilderFactory>(126);
            builder.Register(c => new SlotBuilderFactory(b => new Slot181Builder(b))).Keyed<IComponentsBuilderFactory>(181);
            builder.Register(c => new SlotBuilderFactory(b => new Slot190Builder(b))).Keyed<IComponentsBuilderFactory>(190);
            builder.Register(c => new SlotBuilderFactory(b => new Slot191Builder(b))).Keyed<IComponentsBuilderFactory>(191);
            builder.Register(c => new SlotBuilderFactory(b => new Slot239Builder(b))).Keyed<IComponentsBuilderFactory>(239);
            builder.Register(c => new SlotBuilderFactory(b => new Slot161Builder(b))).Keyed<IComponentsBuilderFactory>(161);
            builder.Register(c => new SlotBuilderFactory(b => new Slot155Builder(b))).Keyed<IComponentsBuilderFactory>(155);
            builder.Register(c => new SlotBuilderFactory(b => new Slot176Builder(b))).Keyed<IComponentsBuilderFactory>(176);
            builder.Register(c => new SlotBuilderFactory(b => new Slot234Builder(b))).Keyed<IComponentsBuilderFactory>(234);
            builder.Register(c => new SlotBuilderFactory(b => new Slot261Builder(b))).Keyed<IComponentsBuilderFactory>(261);
            builder.Register(c => new SlotBuilderFactory(b => new Slot159Builder(b))).Keyed<IComponentsBuilderFactory>(159);
            builder.Register(c => new SlotBuilderFactory(b => new Slot333Builder(b))).Keyed<IComponentsBuilderFactory>(333);
            builder.Register(c => new SlotBuilderFactory(b => new Slot256Builder(b))).Keyed<IComponentsBuilderFactory>(256);
            builder.Register(c => new SlotBuilderFactory(b => new Slot291Builder(b))).Keyed<IComponentsBuilderFactory>(291);
            builder.Register(c => new SlotBuilderFactory(b => new Slot293Builder(b))).Keyed<IComponentsBuilderFactory>(293);
            builder.Register(c => new SlotBuilderFactory(b => new Slot343Builder(b))).Keyed<IComponentsBuilderFactory>(343);
            builder.Register(c => new SlotBuilderFactory(b => new Slot372Builder(b))).Keyed<IComponentsBuilderFactory>(372);
            builder.Register(c => new SlotBuilderFactory(b => new Slot332Builder(b))).Keyed<IComponentsBuilderFactory>(332);
            builder.Register(c => new SlotBuilderFactory(b => new Slot87Builder(b))).Keyed<IComponentsBuilderFactory>(87);
            builder.Register(c => new SlotBuilderFactory(b => new Slot287Builder(b))).Keyed<IComponentsBuilderFactory>(287);
            builder.Register(c => new SlotBuilderFactory(b => new Slot308Builder(b))).Keyed<IComponentsBuilderFactory>(308);
            builder.Register(c => new SlotBuilderFactory(b => new Slot205Builder(b))).Keyed<IComponentsBuilderFactory>(205);
            builder.Register(c => new SlotBuilderFactory(b => new Slot285Builder(b))).Keyed<IComponentsBuilderFactory>(285);
            // The only Maas factory in this stretch, keyed 408. It follows the same construction
            // rules as the Maas group above.
            builder.RegisterType<TelmeRia.Slot.Slot.Slot408.Slot408MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(408);
            builder.Register(c => new SlotBuilderFactory(b => new Slot129Builder(b))).Keyed<IComponentsBuilderFactory>(129);
            builder.Register(c => new SlotBuilderFactory(b => new Slot140Builder(b))).Keyed<IComponentsBuilderFactory>(140);
            builder.Register(c => new SlotBuilderFactory(b => new Slot91Builder(b))).Keyed<IComponentsBuilderFactory>(91);
            builder.Register(c => new SlotBuilderFactory(b => new Slot282Builder(b))).Keyed<IComponentsBuilderFactory>(282);
            builder.Register(c => new SlotBuilderFactory(b => new Slot283Builder(b))).Keyed<IComponentsBuilderFactory>(283);
            builder.Register(c => new SlotBuilderFactory(b => new Slot249Builder(b))).Keyed<IComponentsBuilderFactory>(249);
            builder.Register(c => new SlotBuilderFactory(b => new Slot340Builder(b))).Keyed<IComponentsBuilderFactory>(340);
            builder.Register(c => new SlotBuilderFactory(b => new Slot263Builder(b))).Keyed<IComponentsBuilderFactory>(263);
            builder.Register(c => new SlotBuilderFactory(b => new Slot320Builder(b))).Keyed<IComponentsBuilderFactory>(320);
            builder.Register(c => new SlotBuilderFactory(b => new Slot321Builder(b))).Keyed<IComponentsBuilderFactory>(321);
            builder.Register(c => new SlotBuilderFactory(b => new Slot322Builder(b))).Keyed<IComponentsBuilderFactory>(322);
            builder.Register(c => new SlotBuilderFactory(b => new Slot326Builder(b))).Keyed<IComponentsBuilderFactory>(326);
            builder.Register(c => new SlotBuilderFactory(b => new Slot353Builder(b))).Keyed<IComponentsBuilderFactory>(353);
            builder.Register(c => new SlotBuilderFactory(b => new Slot356Builder(b))).Keyed<IComponentsBuilderFactory>(356);
            builder.Register(c => new SlotBuilderFactory(b => new Slot385Builder(b))).Keyed<IComponentsBuilderFactory>(385);
            builder.Register(c => new SlotBuilderFactory(b => new Slot135Builder(b))).Keyed<IComponentsBuilderFactory>(135);
            builder.Register(c => new SlotBuilderFactory(b => new Slot237Builder(b))).Keyed<IComponentsBuilderFactory>(237);
            builder.Register(c => new SlotBuilderFactory(b => new Slot154Builder(b))).Keyed<IComponentsBuilderFactory>(154);
            builder.Register(c => new SlotBuilderFactory(b => new Slot382Builder(b))).Keyed<IComponentsBuilderFactory>(382);
            builder.Register(c => new SlotBuilderFactory(b => new Slot269Builder(b))).Keyed<IComponentsBuilderFactory>(269);
            builder.Register(c => new SlotBuilderFactory(b => new Slot339Builder(b))).Keyed<IComponentsBuilderFactory>(339);
            builder.Register(c => new SlotBuilderFactory(b => new Slot252Builder(b))).Keyed<IComponentsBuilderFactory>(252);
            builder.Register(c => new SlotBuilderFactory(b => new Slot214Builder(b))).Keyed<IComponentsBuilderFactory>(214);
            builder.Register(c => new SlotBuilderFactory(b => new Slot235Builder(b))).Keyed<IComponentsBuilderFactory>(235);
            // Key 30 and Slot30Builder: the key is the machine id itself, not an index into this
            // list, so order in the list has no effect on lookups.
            builder.Register(c => new SlotBuilderFactory(b => new Slot30Builder(b))).Keyed<IComponentsBuilderFactory>(30);
            builder.Register(c => new SlotBuilderFactory(b => new Slot311Builder(b))).Keyed<IComponentsBuilderFactory>(311);
            builder.Register(c => new SlotBuilderFactory(b => new Slot313Builder(b))).Keyed<IComponentsBuilderFactory>(313);
            builder.Register(c => new SlotBuilderFactory(b => new Slot318Builder(b))).Keyed<IComponentsBuilderFactory>(318);
            builder.Register(c => new SlotBuilderFactory(b => new Slot319Builder(b))).Keyed<IComponentsBuilderFactory>(319);
            builder.Register(c => new SlotBuilderFactory(b => new Slot270Builder(b))).Keyed<IComponentsBuilderFactory>(270);
            builder.Register(c => new SlotBuilderFactory(b => new Slot236Builder(b))).Keyed<IComponentsBuilderFactory>(236);
            builder.Register(c => new SlotBuilderFactory(b => new Slot264Builder(b))).Keyed<IComponentsBuilderFactory>(264);
            builder.Register(c => new SlotBuilderFactory(b => new Slot262Builder(b))).Keyed<IComponentsBuilderFactory>(262);
            builder.Register(c => new SlotBuilderFactory(b => new Slot248Builder(b))).Keyed<IComponentsBuilderFactory>(248);
            builder.Register(c => new SlotBuilderFactory(b => new Slot240Builder(b))).Keyed<IComponentsBuilderFactory>(240);
            builder.Register(c => new SlotBuilderFactory(b => new Slot242Builder(b))).Keyed<IComponentsBuilderFactory>(242);
            builder.Register(c => new SlotBuilderFactory(b => new Slot266Builder(b))).Keyed<IComponentsBuilderFactory>(266);
            builder.Register(c => new SlotBuilderFactory(b => new Slot271Builder(b))).Keyed<IComponentsBuilderFactory>(271);
            builder.Register(c => new SlotBuilderFactory(b => new Slot267Builder(b))).Keyed<IComponentsBuilderFactory>(267);
            builder.Register(c => new SlotBuilderFactory(b => new Slot309Builder(b))).Keyed<IComponentsBuilderFactory>(309);
            builder.Register(c => new SlotBuilderFactory(b => new Slot358Builder(b))).Keyed<IComponentsBuilderFactory>(358);
            builder.Register(c => new SlotBuilderFactory(b => new Slot362Builder(b))).Keyed<IComponentsBuilderFactory>(362);
            builder.Register(c => new SlotBuilderFactory(b => new Slot273Builder(b))).Keyed<IComponentsBuilderFactory>(273);
            builder.Register(c => new SlotBuilderFactory(b => new Slot281Builder(b))).Keyed<IComponentsBuilderFactory>(281);
            builder.Register(c => new SlotBuilderFactory(b => new Slot316Builder(b))).Keyed<IComponentsBuilderFactory>(316);
            builder.Register(c => new SlotBuilderFactory(b => new Slot315Builder(b))).Keyed<IComponentsBuilderFactory>(315);
            builder.Register(c => new SlotBuilderFactory(b => new Slot398Builder(b))).Keyed<IComponentsBuilderFactory>(398);
            builder.Register(c => new SlotBuilderFactory(b => new Slot245Builder(b))).Keyed<IComponentsBuilderFactory>(245);
            builder.Register(c => new SlotBuilderFactory(b => new Slot288Builder(b))).Keyed<IComponentsBuilderFactory>(288);
            // Another group of Maas factories, for 400, 390 and 384, each constructed by Autofac
            // with its dependencies resolved on every resolve.
            builder.RegisterType<TelmeRia.Slot.Slot.Slot400.Slot400MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(400);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot390.Slot390MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(390);
            builder.RegisterType<TelmeRia.Slot.Slot.Slot384.Slot384MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(384);
            builder.Register(c => new SlotBuilderFactory(b => new Slot178Builder(b))).Keyed<IComponentsBuilderFactory>(178);
            builder.Register(c => new SlotBuilderFactory(b => new Slot195Builder(b))).Keyed<IComponentsBuilderFactory>(195);
            builder.Register(c => new SlotBuilderFactory(b => new Slot227Builder(b))).Keyed<IComponentsBuilderFactory>(227);
            builder.Register(c => new SlotBuilderFactory(b => new Slot219Builder(b))).Keyed<IComponentsBuilderFactory>(219);
            builder.Register(c => new SlotBuilderFactory(b => new Slot310Builder(b))).Keyed<IComponentsBuilderFactory>(310);
            builder.Register(c => new SlotBuilderFactory(b => new Slot317Builder(b))).Keyed<IComponentsBuilderFactory>(317);
            builder.Register(c => new SlotBuilderFactory(b => new Slot330Builder(b))).Keyed<IComponentsBuilderFactory>(330);
            builder.Register(c => new SlotBuilderFactory(b => new Slot112Builder(b))).Keyed<IComponentsBuilderFactory>(112);
            builder.Register(c => new SlotBuilderFactory(b => new Slot101Builder(b))).Keyed<IComponentsBuilderFactory>(101);
            builder.Register(c => new SlotBuilderFactory(b => new Slot210Builder(b))).Keyed<IComponentsBuilderFactory>(210);
            builder.Register(c => new SlotBuilderFactory(b => new Slot375Builder(b))).Keyed<IComponentsBuilderFactory>(375);
            // A Maas factory among the delegate-based ones. Its key 383 is unrelated to the order
            // of registration.
            builder.RegisterType<TelmeRia.Slot.Slot.Slot383.Slot383MaasBuilderFactory>().Keyed<IComponentsBuilderFactory>(383);
            builder.Register(c => new SlotBuilderFactory(b => new Slot108Builder(b))).Keyed<IComponentsBuilderFactory>(108);
            builder.Register(c => new SlotBuilderFactory(b => new Slot134Builder(b))).Keyed<IComponentsBuilderFactory>(134);
            builder.Register(c => new SlotBuilderFactory(b => new Slot138Builder(b))).Keyed<IComponentsBuilderFactory>(138);
            builder.Register(c => new SlotBuilderFactory(b => new Slot277Builder(b))).Keyed<IComponentsBuilderFactory>(277);
            builder.Register(c => new SlotBuilderFactory(b => new Slot141Builder(b))).Keyed<IComponentsBuilderFactory>(141);
            builder.Register(c => new SlotBuilderFactory(b => new Slot143Builder(b))).Keyed<IComponentsBuilderFactory>(143);
            builder.Register(c => new SlotBuilderFactory(b => new Slot148Builder(b))).Keyed<IComponentsBuilderFactory>(148);
            builder.Register(c => new SlotBuilderFactory(b => new Slot166Builder(b))).Keyed<IComponentsBuilderFactory>(166);
            builder.Register(c => new SlotBuilderFactory(b => new Slot170Builder(b))).Keyed<IComponentsBuilderFactory>(170);
            builder.Register(c => new SlotBuilderFactory(b => new Slot218Builder(b))).Keyed<IComponentsBuilderFactory>(218);
            builder.Register(c => new SlotBuilderFactory(b => new Slot185Builder(b))).Keyed<IComponentsBuilderFactory>(185);
            // The factory for key 342 carries no number in its type name, so this key is the only
            // link between machine 342 and VellaTixBuilderFactory. Autofac builds it by type with
            // its constructor dependencies.
            builder.RegisterType<TelmeRia.Slot.Slot.VellaTix.VellaTixBuilderFactory>().Keyed<IComponentsBuilderFactory>(342);
            builder.Register(c => new SlotBuilderFactory(b => new Slot175Builder(b))).Keyed<IComponentsBuilderFactory>(175);
            builder.Register(c => new SlotBuilderFactory(b => new Slot199Builder(b))).Keyed<IComponentsBuilderFactory>(199);
            // Slot278Builder and Slot279Builder are written with their full namespace, while the
            // other SlotNNNBuilder types resolve through the file's using directives.
            builder.Register(c => new SlotBuilderFactory(b => new TelmeRia.Slot.Slot.Slot278.Slot278Builder(b))).Keyed<IComponentsBuilderFactory>(278);
            builder.Register(c => new SlotBuilderFactory(b => new TelmeRia.Slot.Slot.Slot279.Slot279Builder(b))).Keyed<IComponentsBuilderFactory>(279);
            builder.Register(c => new SlotBuilderFactory(b => new Slot276Builder(b))).Keyed<IComponentsBuilderFactory>(276);
            builder.Register(c => new SlotBuilderFactory(b => new Slot280Builder(b))).Keyed<IComponentsBuilderFactory>(280);
            // Last keyed entry. A machine id outside all the keys registered here has no
            // IComponentsBuilderFactory in this container.
            builder.Register(c => new SlotBuilderFactory(b => new Slot268Builder(b))).Keyed<IComponentsBuilderFactory>(268);
        }
    }
}
