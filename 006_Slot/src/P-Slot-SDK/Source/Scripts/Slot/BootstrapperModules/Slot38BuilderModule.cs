/*
 * Configures the Slot38 game on the dynamic game state machine setup. After the base
 * registrations, it fixes the graphics parameters and adds wild activation, anticipation, a
 * multiplier footer, centering, scaling and indicator correction. Expandable-wild variants take
 * the place of the regular, free-spin, bonus and scatter animation components. One BetManager per
 * scope also serves as GameFeatureManager.
 */
using Autofac;
using Monosyne;
using Slots.Common.Utils;
using TelmeRia.Core.Icons;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot14;
using TelmeRia.Slot.Slot.Slot38;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot38BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Built by a lambda so the values are fixed: LineCount is 4, and the wild enumerator
            // is also created with 4.
            builder.Register(c => new DefaultGraphicsSlotParams {LineCount = 4, WildEnumerator = new BaseWildEnumerator(4)})
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // The TypedParameter supplies the value 5 to the constructor parameter whose type is
            // int.
            builder
                .RegisterType<SimpleWildActivatorComponent>()
                .WithParameter(new TypedParameter(typeof(int), 5))
                .InstancePerLifetimeScope();

            builder
                .RegisterType<AnticipatorsActivatorComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<FooterWithMultiplierComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();

            // The DeviceScreen comes from the container, while the two vectors are fixed at (0,
            // 14) and Vector2D.One.
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(0, 14), Vector2D.One))
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot38IndicatorCorrectionComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<ExpandableWildOperations>()
                .As<IExpandableWildOperations>()
                .InstancePerLifetimeScope();

            // Each expandable component is registered under its base animation type, so code that
            // asks for the base type gets the expandable variant.
            builder
                .RegisterType<ExpandableRegularSpinAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<ExpandableFreeSpinAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<ExpandableBonusAnimationComponent>()
                .As<BonusAnimationComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<ExpandableScatterAnimationComponent>()
                .As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();

            // In one scope, BetManager and GameFeatureManager lookups return the same BetManager
            // instance.
            builder.RegisterType<BetManager>()
                .AsSelf()
                .As<GameFeatureManager>()
                .InstancePerLifetimeScope();
        }
    }
}
