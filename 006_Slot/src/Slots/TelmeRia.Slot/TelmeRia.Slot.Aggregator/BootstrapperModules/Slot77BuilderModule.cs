/*
 * Configures the container for a slot game built on the common state machine module. It adds a
 * lines bet manager, screen scaling and graphics parameters with stacked icons. It also replaces
 * the reel engine, footer, icon enumerator, centering layout and action plan builder.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot77;
using Monosyne;
using Slots.Common.Utils;
using System.Linq;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot78;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot77BuilderModule : CommonGameStateMachineBuilderModule
    {
        #region Overrides of Module

        /// <inheritdoc />
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

           builder.RegisterType<StaticLinesBetManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
           builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-43, 5), new Vector2D(1.085f, 1.085f))).InstancePerLifetimeScope();
           // Registered as itself as well, so the reel engine registration below can resolve the
           // concrete type and read StackedIcons from the same scoped instance.
           builder.RegisterType<JekyllsJackpotGraphicsSlotParams>().AsSelf().As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            // The engine receives the longest Length among the StackedIcons entries; for lengths
            // 2, 3 and 5 it gets 5. Enumerable.Max throws if StackedIcons is empty.
            builder.Register(c =>
                    new BrakingOffsetReelEngineComponent(
                        c.Resolve<JekyllsJackpotGraphicsSlotParams>()
                            .StackedIcons.Max(x => x.Length)))
                .As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();
            // Exposed as FooterComponent, so anything depending on the base footer type gets this
            // generic footer closed over FooterWithoutLines.
            builder.RegisterType<FooterWithGameStateMachine<FooterWithoutLines>>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<GameConfigIconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<JekyllsJackpotActionPlanBuilderComponent>().As<BaseActionPlanBuilderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<JekyllsJackpotFastCashComponent>().InstancePerLifetimeScope();
            builder.RegisterType<WelcomeSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<JekyllsJackpotIconsDrawOrderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<JekyllsJackpotIconModelComponent>().InstancePerLifetimeScope();
        }

        #endregion
    }
}
