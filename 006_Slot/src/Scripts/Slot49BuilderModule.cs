/*
 * Sets up a slot game on the dynamic state machine base. It builds N-ways graphics params by hand
 * and adds a multiplier manager and a multiplier data provider. It also replaces the regular-spin,
 * free-spin, scatter and bonus animation components with their no-win-lines variants. All
 * registrations are per lifetime scope, so consumers within one scope share the same instance.
 */
using Autofac;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Actions.NoWinLines.Animations;
using TelmeRia.Slot.Actions.NoWinLines.Animations.Wilds;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot49;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot49BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            // This uses a lambda because the object initializer must fix FooterType to New and
            // LineCount to 4. The two constructor arguments are resolved from the same scope, at
            // the moment the params are first requested.
            builder.Register(c => new Slot49NWaysGraphicsSlotParams(c.Resolve<Shared.Slot.Components.PolylineSheetInfra.Loader.PolylineSheetLoader>(), c.Resolve<Shared.Slot.ICurrentSlotIdStorage>())
            {
                FooterType = FooterType.New,
                LineCount = 4
            }).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            // This is exposed only as GameFeatureManager, without AsSelf, so consumers must ask
            // for the base type to get this instance.
            builder.RegisterType<MultiplierManager>().As<GameFeatureManager>().InstancePerLifetimeScope();
            // The data provider used here comes from the Slot61 namespace and is served to
            // anything that requests IMultiplierDataProvider.
            builder.RegisterType<Slot.Slot61.Slot61MultiplierDataProvider>().As<Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor.IMultiplierDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot49.Slot49FooterComponent>().As<Footer.FooterComponent>().InstancePerLifetimeScope();
            // These four lines map each line animation base type to a no-win-lines variant.
            // Anything that depends on the base type therefore receives the variant, and the
            // regular and free-spin variants also handle wilds.
            builder.RegisterType<NoWinLinesRegularSpinAnimationWildsComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<NoWinLinesFreeSpinAnimationWildsComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<NoWinLinesScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<NoWinLinesBonusAnimationComponent>().As<BonusAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot49FreeSpinWildComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot49UnlockFooterOnEndFreeSpinsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();
        }
    }
}
