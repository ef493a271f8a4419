/*
 * Registers Slot91 on the common game-state-machine base. This covers a Slot91 footer, default
 * slot params with five wild icons and no footer in the mini-game, a Slot91 net API provider
 * factory, an auto-spin listener, a start-bonus component and several concrete Slot91 components,
 * each scoped per lifetime scope.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.StartSlot;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot91;
using TelmeRia.Slot.SlotCommon;
using System.Collections.Generic;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot91 dependency injection module.
    /// </summary>
    public class Slot91BuilderModule : CommonGameStateMachineBuilderModule
    {
        /// <inheritdoc/>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            // Exposed both as its own type and as FooterComponent, so Slot91-specific callers and
            // generic footer callers share one instance per scope.
            builder.RegisterType<Slot91FooterComponent>().AsSelf().As<FooterComponent>().InstancePerLifetimeScope();
            // The initializer values replace whatever the DefaultGraphicsSlotParams constructor
            // set for ShowFooterInMiniGame and WildIcons.
            builder.Register(c => new DefaultGraphicsSlotParams()
                 {
                     ShowFooterInMiniGame = false,
                     WildIcons = new List<ReelsEngine.IconDescr>
                     {
                         new ReelsEngine.IconDescr(2, 1),
                         new ReelsEngine.IconDescr(17, 1),
                         new ReelsEngine.IconDescr(18, 1),
                         new ReelsEngine.IconDescr(19, 1),
                         new ReelsEngine.IconDescr(20, 1),
                     }
                }).As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // Any IProviderFactory resolve in this scope yields Game91NetAPIProviderFactory.
            builder.RegisterType<Game91NetAPIProviderFactory>().As<IProviderFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot91AutoSpinGameLogicComponentListener>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
            // Only ITouchAreaProvider is resolved from the container; the string argument is fixed
            // here.
            builder.Register(c =>
                    new StartSlotAnimationV3Component(
                        c.Resolve<ITouchAreaProvider>(),
                        "sound"))
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot91StartBonusComponent>().As<StartBonusComponent>().InstancePerLifetimeScope();
            builder.Register(c => new DefaultIconsDrawOrderComponent(new List<int> { 2 })).InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            // Registered without an As clause, so these two resolve only by their concrete types.
            builder.RegisterType<Slot91ExtraWildComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot91ActionPlanBuilderComponent>().InstancePerLifetimeScope();
        }
    }
}
