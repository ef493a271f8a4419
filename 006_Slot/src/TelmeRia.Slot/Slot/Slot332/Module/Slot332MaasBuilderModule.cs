/*
 * Wires the Slot332 game into an Autofac container for the MaaS backend. It runs the base
 * multi-engine module, then pulls in shared slot, popup and free-spin modules and the Slot332
 * modules, and finally registers the concrete components, mostly one per lifetime scope. Several
 * lambda registrations resolve Slot332RegularConfig or IGraphicsSlotParams at build time, so those
 * services must be resolvable in the same scope. Autofac's default for a service is its last
 * registration, so anything registered here after base.Load wins over a base registration of the
 * same service.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Maas.Modules;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.Common.Environment;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Slot.VellaTix;
using TelmeRia.Slot.Slot.Slot277.StartPopup;
using TelmeRia.Slot.Slot.Slot332.ApiService;
using TelmeRia.Slot.Slot.Slot332.Configs;
using TelmeRia.Slot.Slot.Slot332.FreeSpins;
using TelmeRia.Slot.Slot.Slot332.FreeSpins.Popups;
using TelmeRia.Slot.Slot.Slot332.Sounds;
using TelmeRia.Slot.Slot.Slot332.Wild;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Utils;
using System;
using System.Linq;
using TelmeRia.Slot.Slot.Slot332.Providers;
using TelmeRia.Slot.Slot.Slot332.Conditions;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot332.Module
{
    public class Slot332MaasBuilderModule : MultiEngineComponentsBuilderModule
    {
        public const String MakeRequestToStop = "MakeRequestToStop";

        protected override void Load(ContainerBuilder builder)
        {
            // Runs first so the base registrations exist before the Slot332 registrations below,
            // which can then take precedence over them.
            base.Load(builder);

            builder.RegisterModule<MaasCommonSlotBuilderModule>();
            builder.RegisterModule<Slot332MaasModule>();
            builder.RegisterModule<MaasProgressByBetModule>();
            
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            // These modules take a constructor argument, so they are registered as instances
            // rather than by generic type. All three get Sequential closing so the start, win-end
            // and no-win-end popups behave the same way.
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.Sequential));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.Sequential));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.Sequential));
            builder.RegisterModule<FreeSpinPopupsCommonStatesSetupModule>();
            builder.RegisterModule<Slot332ConfigsModule>();
            builder.RegisterModule<Slot332TransitionWildModule>();
            builder.RegisterModule<Slot332RisingWildModule>();

            builder.RegisterModule<Slot332AnticipationModule>();
            builder.RegisterModule<Slot332CustomAnimationsModule>();
            builder.RegisterModule<Slot332FreeSpinsModule>();

            builder.RegisterType<Slot332HighlightWildMeterController>().InstancePerLifetimeScope();
            
            //FreeSpin
            builder.Register(c =>
                    new Slot332FsSoundsComponent(c.Resolve<SlotStateListenerComponent>(), "free_spins_bg", "reels_spin_1"))
                .InstancePerLifetimeScope();

            // Exposed under the base type, so consumers that ask for RandomSlotSoundsComponent get
            // the MaaS variant.
            builder.RegisterType<MaasRandomSlotSoundsComponent>()
                .As<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();

            // No lifetime scope is set, so Autofac gives a new instance on each resolve. Because
            // it is externally owned, the container never disposes it.
            builder.RegisterType<Slot332SeparatePopupsFreeSpinsStartPopupButtonCloseController>()
                .ExternallyOwned();

            builder.RegisterType<Slot332FreeSpinsStartPopupController>()
                .As<IFreeSpinStartPopupController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot332EndFreeSpinsPopupDataProvider>()
                .As<IEndFreeSpinsPopupDataProvider>()
                .InstancePerLifetimeScope();

            // This validator comes from the Slot277 namespace and is reused here unchanged as the
            // start-popup validator.
            builder.RegisterType<Slot277StartSlotPopupValidator>()
                .As<IStartSlotPopupValidator>()
                .InstancePerLifetimeScope();

            // Three types are registered under IStateMachineBehavior. Resolving
            // IEnumerable<IStateMachineBehavior> yields all three in registration order, while a
            // single resolve gets only the last one.
            builder.RegisterType<VellaTixsFsRecoveryBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            builder.RegisterType<ScatterResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // Slot332's own registrar is what answers IConditionRegistrar in this container.
            builder.RegisterType<Slot332ConditionRegistrar>()
                .As<IConditionRegistrar>()
                .InstancePerLifetimeScope();

            // Consumers asking for SlotCenteringComponent receive the layout subclass.
            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<TotalWinAnimationComponentNew>().InstancePerLifetimeScope();
            builder.RegisterType<InfoTooltipComponent>().InstancePerLifetimeScope();

            // The background component is built with fixed string arguments, which are passed as
            // they stand.
            builder.Register(c => new CustomBackgroundComponent("bg", "bg_0", "bg_1", "respin"))
                .InstancePerLifetimeScope();

            // A named registration does not register the plain LandedIconComponent service. This
            // wild variant is reachable only by the name "Wilds", which keeps it apart from the
            // scatter variant below. Its icons come from the wild set in Slot332RegularConfig.
            builder.Register(c => new LandedIconComponent(
                    c.Resolve<Slot332RegularConfig>().WildIcons,
                    "anim"))
                .Named<LandedIconComponent>("Wilds")
                .InstancePerLifetimeScope();

            // This is the scatter variant under the name "Scatters". Unlike the wild variant, it
            // passes "anticipation" and an extra array holding "anim".
            builder.Register(c =>
                    new LandedIconComponent(
                        c.Resolve<Slot332RegularConfig>().ScatterIcons,
                        "anticipation",
                        new[] { "anim" }))
                .Named<LandedIconComponent>("Scatters")
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineDefaultReelEngineComponent>()
                .InstancePerLifetimeScope();

            // The true argument is fixed here, and the component is exposed only as
            // ReelEngineComponentBase.
            builder.Register(c => new MultiEngineReelEngineComponent(true))
                .As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();

            // The slot params are built from the scope's Slot332RegularConfig and reached through
            // IGraphicsSlotParams. The landing animator at the end of this method reads its
            // scatter icons from here.
            builder.Register(c => PostConstructionFactory.Create(() => new Slot332SlotParams(c.Resolve<Slot332RegularConfig>())))
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            builder.RegisterType<OutOfCoinsComponent>()
                .InstancePerLifetimeScope();

            // The footer type combines the game-state-machine footer with the total-win, no-lines
            // layout and stands in as FooterComponent.
            builder.RegisterType<FooterWithGameStateMachine<FooterWithTotalWinWithoutLines>>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<LevelExperienceComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<RunnerComponentsLauncherComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<UpdateComponent>()
                .InstancePerLifetimeScope();

            // Whatever ISpinRequestor<SpinResponse> is registered elsewhere gets wrapped. Every
            // resolve then receives MultiEngineDecoratorSpinRequestor holding the inner requestor.
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();

            // The IMultiReelEngine is forwarded as an IUpdatable. SingleInstance makes the lambda
            // run once, so every IUpdatable request gets that same engine instance.
            builder.Register(c => c.Resolve<IMultiReelEngine>())
                .As<IUpdatable>()
                .SingleInstance();

            // Register Slot332 specific provider of start game route.
            builder.RegisterType<Slot332StartGameRouteProvider>()
                   .InstancePerLifetimeScope();

            // Register Slot332 specific provider of start game response.
            builder.RegisterType<Slot332StartGameResponseProvider>()
                   .InstancePerLifetimeScope();

            // Register Slot332 specific provider of maas spin route.
            builder.RegisterType<Slot332MaasSpinRouteProvider>()
                .InstancePerLifetimeScope();

            // Register Slot332 specific provider of maas free spin route.
            builder.RegisterType<Slot332MaasFreeSpinRouteProvider>()
                .InstancePerLifetimeScope();

            // This type is registered by its own type only, with no interface.
            builder.RegisterType<Slot332SpinResponseProvider>()
                .InstancePerLifetimeScope();

            // Slot332's registrar is what answers IProviderRegistrar.
            builder.RegisterType<Slot332MaasProviderRegistrar>()
                .As<IProviderRegistrar>()
                .InstancePerLifetimeScope();

            // The request DTO configuration is one shared instance for the whole container.
            builder.RegisterType<Slot332MaasRequestDtoConfiguration>()
                .As<IMaasRequestDtoConfiguration>()
                .SingleInstance();

            // Builds the landing animator with a minimum of three icons to win and at most one
            // icon per reel across five reels. It watches the scatter icons taken from
            // IGraphicsSlotParams, mapped to their IconIndex values.
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                    Slots.Common.Utils.TypeExtensions.GetArray<int>(0),
                    false,
                    minIconsToWin: 3,
                    maxIconOnReel: new[] { 1, 1, 1, 1, 1 },
                    iconsIds: c.Resolve<IGraphicsSlotParams>().ScatterIcons.ToConvertedList(i => i.IconIndex).ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
        }
    }
}
