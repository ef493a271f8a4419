/*
 * Registers two parallel anticipation pipelines with Autofac, one named "FreeSpinsAnticipation"
 * and one named "FrenzyAnticipation", plus the shared anticipation component and a holder that
 * takes both pipelines' providers. Each pipeline wires a ManualReelCalculator built from its own
 * section of the main config's AnticipationConfig. It also wires a full-reel anticipator factory
 * given that pipeline's icon list, a provider wrapping that factory, and a controller combining
 * icons, calculator and provider. Free spins anticipate on the scatter landing icons, and frenzy
 * anticipates on the single frenzy trigger icon. All of these parts find each other by name, so
 * the name strings must match exactly.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Slot.Slot.Slot340.Anticipation;
using TelmeRia.Slot.Slot.Slot340.Configs;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Config;
using TelmeRia.Slot.Components.LandingAnimator;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot340.Modules
{
    public class Slot340AnticipationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder
                .RegisterType<Slot340AnticipationComponent>()
                .InstancePerLifetimeScope();
            RegisterFreeSpinsAnticipator(builder);
            RegisterFrenzyAnticipator(builder);
            // The two provider names here must match those registered below. Autofac resolves
            // lazily, so a mismatch only fails when the holder is first resolved, not at build
            // time.
            builder
                .Register(c => new Slot340AnticipatorHolder(c.Resolve<Slot340SlotConfig>(),
                    c.ResolveNamed<IAnticipationProvider>("FreeSpinsAnticipation"),
                    c.ResolveNamed<IAnticipationProvider>("FrenzyAnticipation"),
                    c.Resolve<IStageHolder>(),
                    c.Resolve<Slot340AnticipationConfig>()))
                .InstancePerLifetimeScope();
        }

        private void RegisterFreeSpinsAnticipator(ContainerBuilder builder)
        {
            // The icons are copied into a new List on each construction, so the controller gets
            // its own list.
            builder.Register(c =>
                    new AnticipationController(
                        GetFreeSpinsAnticipationIcons(c).ToList(),
                        c.ResolveNamed<IAnticipatorCalculator>("FreeSpinsAnticipation"),
                        c.ResolveNamed<IAnticipationProvider>("FreeSpinsAnticipation")))
                .As<IAnticipationController>()
                .Named<IAnticipationController>("FreeSpinsAnticipationController")
                .InstancePerLifetimeScope();

            // No lifetime is set, so Autofac's default of one instance per dependency applies and
            // every resolve builds a new calculator.
            builder.Register(c =>
                    new ManualReelCalculator(c.Resolve<Slot340MainConfig>().AnticipationConfig
                        .FreeSpinsManualReelCalculatorConfig))
                .Named<IAnticipatorCalculator>("FreeSpinsAnticipation");

            // The predicate matches on exact parameter type, so only a constructor parameter
            // declared as IList<int> receives the icon list. Both pipelines also register as the
            // unnamed IReelAnticipatorFactory, so an unnamed resolve gets whichever was registered
            // last.
            builder.RegisterType<Slot340FullReelAnticipatorFactory>()
                .WithParameter((p, c) => p.ParameterType == typeof(IList<int>), (p, c) =>
                    GetFreeSpinsAnticipationIcons(c))
                .Named<IReelAnticipatorFactory>("FreeSpinsAnticipation")
                .As<IReelAnticipatorFactory>()
                .InstancePerLifetimeScope();

            // Also exposed as the unnamed IAnticipationProvider. As with the factories, an unnamed
            // resolve returns the last such registration, which is the frenzy one.
            builder
                .Register(c => new AnticipationProvider(
                    c.ResolveNamed<IReelAnticipatorFactory>("FreeSpinsAnticipation")))
                .Named<IAnticipationProvider>("FreeSpinsAnticipation")
                .As<IAnticipationProvider>()
                .InstancePerLifetimeScope();
        }

        private void RegisterFrenzyAnticipator(ContainerBuilder builder)
        {
            // Mirrors the free-spins controller, except that it uses the frenzy icons, calculator
            // and provider.
            builder.Register(c =>
                    new AnticipationController(
                        GetFrenzyAnticipationIcons(c).ToList(),
                        c.ResolveNamed<IAnticipatorCalculator>("FrenzyAnticipation"),
                        c.ResolveNamed<IAnticipationProvider>("FrenzyAnticipation")))
                .As<IAnticipationController>()
                .Named<IAnticipationController>("FrenzyAnticipationController")
                .InstancePerLifetimeScope();

            builder.Register(c =>
                    new ManualReelCalculator(c.Resolve<Slot340MainConfig>().AnticipationConfig
                        .FrenzyManualReelCalculatorConfig))
                .Named<IAnticipatorCalculator>("FrenzyAnticipation");

            // Same setup as the free-spins factory, but its IList<int> parameter gets the
            // one-element frenzy icon list.
            builder.RegisterType<Slot340FullReelAnticipatorFactory>()
                .WithParameter((p, c) => p.ParameterType == typeof(IList<int>), (p, c) =>
                    GetFrenzyAnticipationIcons(c))
                .Named<IReelAnticipatorFactory>("FrenzyAnticipation")
                .As<IReelAnticipatorFactory>()
                .InstancePerLifetimeScope();

            builder
                .Register(c => new AnticipationProvider(
                    c.ResolveNamed<IReelAnticipatorFactory>("FrenzyAnticipation")))
                .Named<IAnticipationProvider>("FrenzyAnticipation")
                .As<IAnticipationProvider>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Free-spin anticipation watches the icons that the landing config lists under
        /// LandingIconType.Scatter.
        /// </summary>
        private IEnumerable<int> GetFreeSpinsAnticipationIcons(IComponentContext context)
        {
            return context.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Scatter];
        }

        private IEnumerable<int> GetFrenzyAnticipationIcons(IComponentContext context)
        {
            // Wraps the one trigger icon id in a list so that frenzy can reuse the same list-based
            // controller and factory as free spins.
            return new List<int> { context.Resolve<IFrenzyConfig>().TriggerIconId };
        }
    }
}
