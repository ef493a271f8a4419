/*
 * Autofac module that wires up machine 339 on top of the multi-engine base registrations. Load
 * first runs the base module, then the shared popup, footer and spin-request wiring, then
 * configuration, then the machine's own feature modules and a few per-scope components. The
 * configuration is loaded once per lifetime scope, and each of its sections is exposed as a
 * separate service, so every component in a scope reads the same config object. Spin requests pass
 * through a chain of decorators around the plain requestor.
 */
using System;
using System.Collections.Generic;
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot137.DrawOrder;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Slot.Slot.Slot278;
using TelmeRia.Slot.Slot.Slot339;
using TelmeRia.Slot.Slot.Slot339.AnimationComponents;
using TelmeRia.Slot.Slot.Slot339.Conditions;
using TelmeRia.Slot.Slot.Slot339.Configs;
using TelmeRia.Slot.Slot.Slot339.FakeReels;
using TelmeRia.Slot.Slot.Slot339.Footer;
using TelmeRia.Slot.Slot.Slot339.Modules;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot339BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Runs the base registrations first. In Autofac a later registration of the same
            // service becomes the default, so anything registered below can replace what the base
            // module registers.
            base.Load(builder);

            RegisterBaseModules(builder);

            RegisterConfiguration(builder);

            builder.RegisterModule<StartSlotPopupModule>();

            builder.RegisterModule<Slot339CommonModule>();
            builder.RegisterModule<Slot339JackpotModule>();
            builder.RegisterModule<Slot339StateMachineModule>();
            builder.RegisterModule<Slot339FreeSpinsModule>();
            builder.RegisterModule<Slot339ReSpinsModule>();
            builder.RegisterModule<Slot339ProgressPanelModule>();

            builder.RegisterType<Slot278StartSlotPopupValidator>().As<IStartSlotPopupValidator>().InstancePerLifetimeScope();

            builder.RegisterType<Slot339FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot339FakeReelsProvider>().As<IFakeReelsProvider>().InstancePerLifetimeScope();

            // Built by a factory lambda because the constructor takes two plain numbers, 50 and 8,
            // along with the resolved state machine. Changing those numbers means editing them
            // here.
            builder.Register(c => new Slot339GoodFortuneComponent(
                                                    c.Resolve<TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse>>(),
                                                    50,
                                                    8)).InstancePerLifetimeScope();

            builder.RegisterType<AnticipationProvider>().As<IAnticipationProvider>().InstancePerLifetimeScope();

            // The button id is a literal string, so renaming the button means changing it here as
            // well.
            builder.Register(c => new InfoTooltipComponent(
                                                  c.Resolve<ITouchAreaProvider>(),
                                                  buttonId: "btn_info")).InstancePerLifetimeScope();

            builder.Register(c => new Slot203JackpotTooltipComponent(
                                        c.Resolve<ITouchAreaProvider>(),
                                        buttonName: "btn_jp",
                                        tooltipName: "tooltip_jp",
                                        isShowOnStart: false)).InstancePerLifetimeScope();
        }

        private void RegisterConfiguration(ContainerBuilder builder)
        {
            // Loads the machine config for the current slot id once per lifetime scope. Each
            // section registration below resolves this instance, so all sections come from the
            // same load.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot339Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot339Config>().Icons)
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot339Config>().Common)
                .InstancePerLifetimeScope();

            // Exposed only as IDefaultSwitcherConfig, so resolving the concrete switcher config
            // type from the container will fail.
            builder.Register(c => c.Resolve<Slot339Config>().SwitcherConfig)
                .As<IDefaultSwitcherConfig>()
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot339Config>().MisteryReplacementConfig)
                .InstancePerLifetimeScope();

            // Available both as its own type and as IJackpotConfig, and both resolve to the same
            // instance within a scope.
            builder.Register(c => c.Resolve<Slot339Config>().JackpotConfig)
                .AsSelf()
                .As<IJackpotConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot339ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();

            // Slot339SlotParams is registered twice: as itself here, and as IGraphicsSlotParams
            // below through a separate lambda. Within one scope the two services are therefore
            // different objects.
            builder.RegisterType<Slot339SlotParams>().InstancePerLifetimeScope();

            builder.Register(_ => new Slot339SlotParams())
                .As<IGraphicsSlotParams>().InstancePerLifetimeScope();
        }

        private void RegisterBaseModules(ContainerBuilder builder)
        {
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<TelmeRia.Shared.Slot.Footer.Modules.FooterCommonModule>();
            // ExternallyOwned means the container never disposes this controller. No sharing is
            // set, so each resolve creates a new instance.
            builder.RegisterType<PaytablePopupWithCloseSoundController>().As<PaytablePopupController>().ExternallyOwned();

            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();

            builder.Register(c => new Slot137StickyIconsDrawOrderComponent(new List<int>(), Array.Empty<int>()))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot339ResponseModifier>()
                .As<IResponseModifier<SpinResponse>>()
                .InstancePerLifetimeScope();

            builder.RegisterType<SpinRequestor>().As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();

            // Autofac applies decorators in registration order. The resolved requestor is
            // MultiEngine wrapping Modifiable wrapping the plain SpinRequestor, so swapping these
            // two lines swaps the wrapping.
            builder.RegisterDecorator<ModifiableDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
        }
    }
}
