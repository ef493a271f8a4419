/*
 * Builds a slot's components through a SlotBootstrapper. The constructor registers module T.
 * BuildComponents adds the common, state machine and cheat components, builds the bootstrapper and
 * picks out the footer. The remaining overrides answer by resolving services from that same
 * bootstrapper. FooterComponent is set only once BuildComponents has run, and subclasses change
 * the component list by overriding AddComponentsInternal.
 */
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SoundsComponents;
using TelmeRia.Slot;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.CustomCheat;
using XLog;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using System.Diagnostics;
using Monosyne.Ext.Utils;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.BootstrapperModules;
using System.Linq;
using Slots.Common.FeatureChecker;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Factory;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;

namespace TelmeRia.Shared.Slot.Factory.Components
{
    /// <summary>
    /// Implementation of CommonComponentsBuilderBase using the new IoC bootstrap pattern. 
    /// </summary>
    /// <typeparam name="T">Must be a class that inherits from CommonGameStateMachineBuilderModule.</typeparam>
    public abstract class CommonGameStateMachineBuilderNew<T> : CommonComponentsBuilderBase
        where T : CommonGameStateMachineBuilderModule, new()
    {
        /// <summary>
        /// Shared with subclasses, which add or remove components on it; every resolve in this
        /// class goes through it.
        /// </summary>
        protected readonly SlotBootstrapper Bootstrapper;

        protected CommonGameStateMachineBuilderNew(SlotBootstrapper bootstrapper)
        {
            Bootstrapper = bootstrapper;

            // Module T is registered at construction, so its registrations exist before any Add,
            // Build or Resolve call on the bootstrapper.
            Bootstrapper.RegisterComponentsModule<T>();
        }

        public override void BuildComponents()
        {
            // The overridable list runs first, so the steps below are applied after it whatever an
            // override added or removed.
            AddComponentsInternal();
            // one OutOfCoinsComponent on every machine, whether its builder adds one or not
            Bootstrapper.RemoveComponent<TelmeRia.Shared.OutOfcoins.OutOfCoinsComponent>().AddComponent<TelmeRia.Shared.OutOfcoins.OutOfCoinsComponent>();

            AddStateMachineComponents();
            AddCheatComponents();
           

            // Every Add, Remove and cheat registration in this method comes before this call.
            Bootstrapper.Build();

            // First throws InvalidOperationException if the built set has no FooterComponent, so
            // an AddComponentsInternal override that removes it makes BuildComponents fail.
            FooterComponent = (FooterComponent) Bootstrapper.GetComponents().First(x => x is FooterComponent);
        }

        /// <summary>
        /// Overrides call base first and then remove or add components, as
        /// DynamicGameStateMachineIocBuilder does.
        /// </summary>
        protected virtual void AddComponentsInternal()
        {
            Bootstrapper
                .AddEnvironmentComponents()
                .AddComponent<FooterSoundComponent>()
                .AddComponent<BetManagerComponent>()
                .AddComponent<FooterComponent>()
                .AddComponent<IconRenderObjectComponent>()
                .AddComponent<AnimRenderObjectComponent>()
                .AddComponent<LineRendererComponent>()
                .AddComponent<BaseGameLogicComponent>()
                .AddComponent<IconEnumeratorComponent>()
                .AddComponent<SpinSoundModelsComponent>()
                .AddComponent<SpinGameLogicComponentListener>()
                .AddComponent<AnticipatorsActivatorComponent>()
                .AddComponent<DefaultIconModelComponent>()
                .AddComponent<ReelEngineComponentBase>()
                .AddComponent<SlotCenteringComponent>()
                .AddComponent<ScaleComponent>()
                .AddComponent<CommonWildActivatorComponent>(5, GetSlotParameters().WildIcons)
                .AddComponent<StateMachineRateUsComponent>()
                .AddComponent<StateMachineFreeDoubleXpComponent>()
                .AddComponent<LevelExperienceComponent>()
                .AddComponent<FooterEventSenderComponent>()
                .AddComponent<PopupEventSenderComponent>()
                .AddComponent<BaseActionPlanBuilderComponent>()
                .AddComponent<StartBonusComponent>()
                .AddComponent<ReelsTouchAreaComponent>()
                .AddComponent<SlotStateListenerComponent>()
                .AddComponent<ControllerBaseLauncherComponent>();
        }

       

        private void AddStateMachineComponents()
        {
            Bootstrapper
                .AddComponent<TransitionComponent>()
                .AddComponent<StateMachineStateComponent>()
                ;
        }

        /// <summary>
        /// Each cheat component is registered with a segment condition that requires both
        /// C_Cheat_Panel and C_Cheat_Slot to be enabled, through IsEnabledAll.
        /// </summary>
        private void AddCheatComponents()
        {
            Bootstrapper
                .BuildComponentRegistration<CustomCheatComponent>()
                    .AvailableWithSegmentCondition(fc => fc.IsEnabledAll(FeatureType.C_Cheat_Panel, FeatureType.C_Cheat_Slot))
                .BuildRegistration()
                .BuildComponentRegistration<ReelsTouchAreaCheatComponent>()
                    .AvailableWithSegmentCondition(fc => fc.IsEnabledAll(FeatureType.C_Cheat_Panel, FeatureType.C_Cheat_Slot))
                .BuildRegistration()
                ;
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are compiled only when
        /// DEV_BUILD is defined.
        /// </summary>
        [Conditional("DEV_BUILD")]
        private void AddDevComponents()
        {
            Bootstrapper
                .AddComponent<SpinAvailableEventSenderComponent>();
        }

        /// <summary>
        /// Replaces the base default, a new DefaultGraphicsSlotParams, with whatever the
        /// bootstrapper has registered.
        /// </summary>
        public override IGraphicsSlotParams GetSlotParameters()
        {
            return Bootstrapper.Resolve<IGraphicsSlotParams>();
        }

        public override IMaasRequestDtoConfiguration GetRequestDtoConfiguration()
        {
            return Bootstrapper.Resolve<IMaasRequestDtoConfiguration>();
        }

        /// <summary>
        /// The Maas slot's start: its request dtos registered, then the request of its "start" route (which writes the
        /// start game model and the next route) run; answered by the start game dto its response was adapted to.
        /// </summary>
        public override System.Threading.Tasks.Task<Slots.Common.API.Model.Machine.StartGameResponse> StartMaasGameAsync(System.Threading.CancellationToken token)
        {
            // The check stays outside the async method so that, with no route configurations
            // registered, callers get a null Task as from the base default, not a Task that
            // completes with null.
            if (!Bootstrapper.Resolve<System.Collections.Generic.IEnumerable<TelmeRia.Shared.Maas.Request.Configuration.IMaasRequestRouteConfiguration>>().Any())
            {
                return null;
            }

            return RunMaasStartAsync(token);
        }

        private async System.Threading.Tasks.Task<Slots.Common.API.Model.Machine.StartGameResponse> RunMaasStartAsync(System.Threading.CancellationToken token)
        {
            // Dtos are registered before the "start" request and its dto are looked up, and the
            // request is awaited before the result is read.
            Bootstrapper.Resolve<IMaasRequestDtoRegistrar>().Register(GetRequestDtoConfiguration());
            var request = Bootstrapper.Resolve<TelmeRia.Shared.Maas.Request.Configuration.MaasRequestConfigurationProvider>().GetRequest("start");
            await request.ExecuteAsync(Bootstrapper.Resolve<TelmeRia.Shared.Maas.Request.IMaasRequestDtoProvider>().GetDto("start"), token);

            // The request does not return the response; it is read back from the adapter service's
            // LastAdaptedStartGameDto after the request completes.
            return Bootstrapper.Resolve<TelmeRia.Shared.Maas.Services.IMaasResponseAdapterService>().LastAdaptedStartGameDto;
        }

        public override IProviderFactory BuildResponseProviderFactory()
        {
            return Bootstrapper.Resolve<IProviderFactory>();
        }

        public override IProviderRegistrar BuildProviderRegistrar()
        {
            return Bootstrapper.Resolve<IProviderRegistrar>();
        }

        public override GameFeatureManager BuildFeatureManager(StartGameResponse startGame)
        {
            // The GameFeatureManager is resolved inside the lambda that is handed, with startGame,
            // to PostConstructionFactory.Create.
            return PostConstructionFactory.Create(() => Bootstrapper.Resolve<GameFeatureManager>(), startGame);
        }

        public override ISlotComponent[] GetComponents()
        {
            return Bootstrapper.GetComponents();
        }

        /// <summary>
        /// The builder owns the bootstrapper it was given, so disposing the builder disposes it.
        /// </summary>
        public override void Dispose()
        {
            Bootstrapper.Dispose();
        }
    }
}
