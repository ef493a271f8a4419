/*
 * Wires the Slot79 game into the Autofac container on top of the dynamic game-state-machine base
 * registrations. It swaps in Slot79 or no-win-lines implementations for the slot params, footer,
 * reel engine, icon enumerator and the spin, scatter and bonus animations. Every registration here
 * is per lifetime scope, so components resolved inside one scope share a single instance of each.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.PolylineSheetInfra.Loader;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Actions.NoWinLines.Animations;
using TelmeRia.Slot.Actions.NoWinLines.Animations.Wilds;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot61;
using TelmeRia.Slot.Slot.Slot79;
using TelmeRia.Slot.Slot.Slot79.Params;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot79 dependency injection module.
    /// </summary>
    public class Slot79BuilderModule : DynamicGameStateMachineBuilderModule
    {
        /// <inheritdoc/>
        protected override void Load(ContainerBuilder builder)
        {
            // Must stay first: Autofac uses the last registration of a service as its default, so
            // the registrations below win over any same-service registration made by the base
            // module.
            base.Load(builder);

            // The object initializer runs after the constructor, so the LineCount, FooterType and
            // WildIcons set here replace whatever the constructor assigned. The loader and the
            // slot-id storage are resolved from the same scope.
            builder.Register(c => new Slot79NWaysGraphicsSlotParams(c.Resolve<PolylineSheetLoader>(), c.Resolve<ICurrentSlotIdStorage>())
            {
                LineCount = 4,
                FooterType = FooterType.WithoutLines,
                WildIcons = new List<ReelsEngine.IconDescr>
                {
                    new ReelsEngine.IconDescr(2, 1),
                    new ReelsEngine.IconDescr(14, 1),
                    new ReelsEngine.IconDescr(15, 1),
                },
            }).As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            builder.RegisterType<Slot61MultiplierDataProvider>().As<IMultiplierDataProvider>().InstancePerLifetimeScope();

            builder.RegisterType<FooterWithGameStateMachine<FooterWithoutLines>>().As<FooterComponent>().InstancePerLifetimeScope();

            builder.Register(c => new Slot79ReelEngineComponent()).As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            builder.RegisterType<Slot79IconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();

            // A lambda registration with no As clause exposes only the concrete
            // Slot79DrawOrderComponent type, so consumers must request that exact type. The two
            // icon sets are passed straight from Slot79Constants.
            builder.Register(c => new Slot79DrawOrderComponent(Slot79Constants.RHINO_ICONS, Slot79Constants.BONUS_ICONS)).InstancePerLifetimeScope();
            builder.Register(c => new StartSlotPopupComponent("default")).InstancePerLifetimeScope();

            builder.RegisterType<Slot79TooltipComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot79DynamicIconUpdateComponent>().InstancePerLifetimeScope();
            // These four registrations replace the common animation base types. Any component in
            // this scope that asks for one of those base types receives the matching no-win-lines
            // variant.
            builder.RegisterType<NoWinLinesRegularSpinAnimationWildsComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<NoWinLinesFreeSpinAnimationWildsComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<NoWinLinesScatterAnimationWildsComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<NoWinLinesBonusAnimationComponent>().As<BonusAnimationComponent>().InstancePerLifetimeScope();

            // Because AsSelf and As are on one registration, requests for MultiplierManager and
            // for GameFeatureManager return the same scoped instance.
            builder.RegisterType<MultiplierManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
        }
    }
}
