/*
 * Configures Slot83 on the common game-state-machine base by loading CustomExtraWinModule and then
 * swapping in Slot83 versions of the state-machine behavior, footer, icon model, reel engine,
 * action-plan builder, start animation and footer event sender. Components in this scope that
 * resolve those shared base types therefore receive the Slot83 implementations. Some Slot83
 * components, such as the scatter game selector, reel-stop, icon-cloning and praise components,
 * are registered only under their own types.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.StartSlot;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot83;
using TelmeRia.Slot.Slot.Slot83.Praise;
using TelmeRia.Slot.Slot.Slot83.StartSlot;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot83 dependency injection module.
    /// </summary>
    public class Slot83BuilderModule : CommonGameStateMachineBuilderModule
    {
        /// <inheritdoc/>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Loaded after base.Load, so this module's registrations also take over as defaults
            // for any services the base module registered.
            builder.RegisterModule<CustomExtraWinModule>();
            builder.RegisterType<Slot83StateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // This registration has no lifetime clause, so Autofac's default applies and every
            // resolution of IGraphicsSlotParams creates a new Slot83SlotsParams.
            builder.RegisterType<Slot83SlotsParams>().As<IGraphicsSlotParams>();
            // The icon index list is handed to the component unchanged.
            builder.Register(c => new DefaultIconsDrawOrderComponent(new List<int> { 3, 15 })).InstancePerLifetimeScope();
            builder.RegisterType<Slot83FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot83IconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();

            // A lambda is used so that fixFirstLineShift can be set to true. The generic argument
            // selects Slot83ReelEngine as the engine type.
            builder.Register(c => new ReelEngineComponent<Slot83ReelEngine>(fixFirstLineShift: true))
                .As<ReelEngineComponentBase>().InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot83FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot83ScatterGameSelectorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot83ReelStopedComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot83IconsCloningComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot83ActionPlanBuilderComponent>().As<BaseActionPlanBuilderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<StateMachineStartBonusComponent>().As<StartBonusComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot83PraiseComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot83StartSlotAnimationComponent>().As<StartSlotAnimationV3Component>().InstancePerLifetimeScope();

            // Only the listener is resolved from the scope; the three strings and the single-item
            // array are fixed here.
            builder.Register(c => new AlternativeCustomFreeSpinsBgSoundComponent(
                c.Resolve<SlotStateListenerComponent>(),
                "on",
                "default",
                new[] { "fs_sound" })).InstancePerLifetimeScope();

            // One scoped instance serves both StaticLinesBetManager and GameFeatureManager
            // requests.
            builder.RegisterType<StaticLinesBetManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
        }
    }
}
