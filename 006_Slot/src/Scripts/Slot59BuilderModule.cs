/*
 * Sets up a slot game on the dynamic state machine base. It registers a scale component with fixed
 * vectors and default graphics params with a custom wild icon list. It also adds the centering
 * layout, anticipator activator and a bet manager, each shared per lifetime scope.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;
using Slots.Common.Utils;
using System.Collections.Generic;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot59BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(),
                new Monosyne.Vector2D(-30, 20), new Monosyne.Vector2D(1f, 1.12f))).InstancePerLifetimeScope();
            // Only WildIcons is set, to two IconDescr entries built from the fixed pairs (2, 1)
            // and (12, 1). Every other params value keeps its DefaultGraphicsSlotParams default.
            builder.Register(c => new DefaultGraphicsSlotParams
            {
                WildIcons = new List<IconDescr>
                {
                    new IconDescr(2, 1),
                    new IconDescr(12, 1),
                }
            }).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();
            // Using AsSelf together with As makes one BetManager per scope answer requests for
            // both BetManager and GameFeatureManager.
            builder.RegisterType<BetManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
        }
    }
}
