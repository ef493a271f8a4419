/*
 * Wires up the Autofac registrations for the two anticipation pipelines of this slot, free spins
 * and cash falls. Each pipeline has four parts: an AnticipationController, a calculator, a
 * reel-anticipator factory and an AnticipationProvider that wraps that factory. The parts are tied
 * together by the names "FreeSpinsAnticipation", "CashFallsAnticipation" and the two
 * "...Controller" names, so a renamed string must be changed at both its registration and every
 * ResolveNamed call. The holder and the component registered first consume those named services.
 * The registrations are lambdas that run only when resolved, so registering the consumers before
 * their dependencies is fine.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot321.Anticipation;
using TelmeRia.Slot.Slot.Slot321.Anticipation.CashFalls;
using TelmeRia.Slot.Slot.Slot321.Anticipation.Factory;
using TelmeRia.Slot.Slot.Slot321.Character;
using TelmeRia.Slot.Slot.Slot321.Config;
using TelmeRia.Slot.Slot.Slot321.FeatureBet;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Module = Autofac.Module;

namespace TelmeRia.Slot.Slot.Slot321.Modules
{
    public class Slot321AnticipationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            
            // The three helpers only add registrations, so their order matters just for which
            // unnamed IReelAnticipatorFactory or IAnticipationProvider wins as the default, and
            // that is the one registered last.
            RegisterBaseAnticipation(builder);
            RegisterFreeSpinsAnticipator(builder);
            RegisterCashFallsAnticipator(builder);
        }

        private void RegisterBaseAnticipation(ContainerBuilder builder)
        {
            // The holder takes the cash falls provider by name, so it depends on the registration
            // at the end of RegisterCashFallsAnticipator; one holder is shared per lifetime scope.
            builder.Register(c => new Slot321AnticipatorHolder(c.Resolve<Slot321CharacterController>(), c.Resolve<Slot321SlotConfig>(), c.ResolveNamed<IAnticipationProvider>("CashFallsAnticipation"), c.Resolve<IStageHolder>()))
                .InstancePerLifetimeScope();
            // The component gets both named controllers, so each pipeline must register its
            // controller under exactly these names or resolution fails at runtime.
            builder.Register(c => new Slot321AnticipationComponent(c.Resolve<Slot321AnticipatorHolder>(), c.Resolve<IStageHolder>(), c.Resolve<IGameStateMachine<SpinResponse>>(), c.ResolveNamed<IAnticipationController>("FreeSpinsAnticipationController"), c.ResolveNamed<IAnticipationController>("CashFallsAnticipationController")))
                .InstancePerLifetimeScope();
        }

        private void RegisterFreeSpinsAnticipator(ContainerBuilder builder)
        {
            // The controller pairs the scatter icon list with the named calculator and provider;
            // the icon list is read from Slot321MainConfig each time this lambda runs.
            builder.Register(c => new AnticipationController(GetFreeSpinsAnticipationIcons(c), c.ResolveNamed<IAnticipatorCalculator>("FreeSpinsAnticipation"), c.ResolveNamed<IAnticipationProvider>("FreeSpinsAnticipation")))
                .Named<IAnticipationController>("FreeSpinsAnticipationController").InstancePerLifetimeScope();
            // No lifetime is set here, so Autofac's default applies and each resolve builds a new
            // calculator from the free spins calculator config.
            builder.Register(c => new OnePerReelCalculator(c.Resolve<Slot321MainConfig>().AnticipationConfig.FreeSpinsAnticipationCalculatorConfig))
                .Named<IAnticipatorCalculator>("FreeSpinsAnticipation");
            // Besides its name, the factory is also exposed as the unnamed
            // IReelAnticipatorFactory; because the cash falls factory registers the same way
            // later, an unnamed resolve returns the cash falls one.
            builder.Register(c => new Slot321FreeSpinsAnticipatorFactory(c.Resolve<ISlotSceneProvider>(), GetFreeSpinsAnticipationIcons(c)))
                .Named<IReelAnticipatorFactory>("FreeSpinsAnticipation")
                .As<IReelAnticipatorFactory>()
                .InstancePerLifetimeScope();
            builder.Register(c => new AnticipationProvider(c.ResolveNamed<IReelAnticipatorFactory>("FreeSpinsAnticipation")))
                .Named<IAnticipationProvider>("FreeSpinsAnticipation")
                .As<IAnticipationProvider>()
                .InstancePerLifetimeScope();
        }

        private void RegisterCashFallsAnticipator(ContainerBuilder builder)
        {
            builder.Register(c => new AnticipationController(GetCashFallsAnticipationIcons(c), c.ResolveNamed<IAnticipatorCalculator>("CashFallsAnticipation"), c.ResolveNamed<IAnticipationProvider>("CashFallsAnticipation")))
                           .Named<IAnticipationController>("CashFallsAnticipationController").InstancePerLifetimeScope();
            // The cash falls calculator also gets the progressive-by-bet utilities along with its
            // own config section, and, like the free spins calculator, is built anew per resolve.
            builder.Register(c => new Slot321LastMissingOnReelCalculator(c.Resolve<Slot321ProgressiveByBetUtils>(), c.Resolve<Slot321MainConfig>().AnticipationConfig.CashFallsAnticipationCalculatorConfig))
                           .Named<IAnticipatorCalculator>("CashFallsAnticipation");
            builder.Register(c => new Slot321CashFallsAnticipatorFactory(c.Resolve<ISlotUiControlFactory>(), c.Resolve<IRhombusReelEngine>(), c.Resolve<ISlotSceneProvider>(), c.Resolve<Slot321MainConfig>(), GetCashFallsAnticipationIcons(c)))
                           .Named<IReelAnticipatorFactory>("CashFallsAnticipation")
                           .As<IReelAnticipatorFactory>()
                           .InstancePerLifetimeScope();
            builder.Register(c => new AnticipationProvider(c.ResolveNamed<IReelAnticipatorFactory>("CashFallsAnticipation")))
                           .Named<IAnticipationProvider>("CashFallsAnticipation")
                           .As<IAnticipationProvider>()
                           .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Free spins anticipation watches the scatter icons from the slot config.
        /// </summary>
        private IList<int> GetFreeSpinsAnticipationIcons(IComponentContext context)
        {
            return context.Resolve<Slot321MainConfig>().SlotConfig.ScatterIcons;
        }

        /// <summary>
        /// Cash falls anticipation watches the sticky icons instead, so both controllers and
        /// factories of a pipeline share the same icon list source.
        /// </summary>
        private IList<int> GetCashFallsAnticipationIcons(IComponentContext context)
        {
            return context.Resolve<Slot321MainConfig>().StickyConfig.Icons;
        }
    }
}
