/*
 * Autofac module that extends the 356 re-spins configuration. It first keeps all base
 * registrations, then adds multiplier data providers and processors, highlight frames, win
 * processors, and a full processor set for each of four multiplier modes. The mode id reaches
 * every processor as a string through TypedParameter. Services are per lifetime scope, so the
 * processors of one scope share the same data providers and controllers.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Shared.Slot.SlotMode;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot317.ReSpins;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.Modules;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Processors;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Processors.Controllers;
using TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins;
using TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins.Processors;
using TelmeRia.Slot.Slot.Slot385.Configs;
using TelmeRia.Slot.Slot.Slot385.ReSpins.DoubleReSpins;
using TelmeRia.Slot.Slot.Slot385.ReSpins.DoubleReSpins.Processors;
using TelmeRia.Slot.Slot.Slot385.ReSpins.DoubleReSpins.Providers;
using TelmeRia.Slot.Slot.Slot385.ReSpins.DoubleRegularReSpinsWithMultiplier.Controller;
using TelmeRia.Slot.Slot.Slot385.ReSpins.DoubleRegularReSpinsWithMultiplier.Multiplier;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpins;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpins.BonusReel;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.DataProvider;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.Highlight;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.WinProcessors;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot385.Module
{
    /// <summary>
    /// 385's re-spins: 356's (its configuration module and re-spins module: modes 0-3), with 385's multiplier re-spins
    /// modes (Slot385ReSpinsConfig: 4 and 6 regular, 5 and 7 double) played by 385's processors where it has them and by
    /// 356's otherwise, and 385's win processors, double re-spins data and facade, bonus reel and highlight frames.
    /// </summary>
    public class Slot385ReSpinsModule : Slot356ReSpinsConfigurationModule
    {
        private const string HighlightHolder = "highlight_holder";

        /// <summary>
        /// Kept so the double modes' begin and recovery processors can resolve the named social
        /// jackpot anticipation controller; the same string is also passed to the base.
        /// </summary>
        private readonly string _socialJackpotDependencyConstant;

        public Slot385ReSpinsModule(string socialJackpotDependencyConstant) : base(socialJackpotDependencyConstant)
        {
            _socialJackpotDependencyConstant = socialJackpotDependencyConstant;
        }

        protected override void RegisterRespinsModule(ContainerBuilder builder)
        {
            // Base runs first. For a single resolution, Autofac uses the last registration of a
            // service, so the registrations below take precedence over any of the same interface
            // made in the base.
            base.RegisterRespinsModule(builder);

            RegisterMultiplier(builder);
            RegisterHighlightFrames(builder);
            RegisterWinProcessors(builder);

            // Mode ids are turned into strings. TypedParameter.From(string) fills every
            // constructor parameter of type string, so each processor's string parameter receives
            // the mode.
            foreach (var mode in new[] { Slot385ReSpinsConfig.RegularReSpinsIdWithMultiplier, Slot385ReSpinsConfig.RegularReSpinsIdWithJackpotsWithMultiplier })
                RegisterRegularReSpinsMode(builder, mode.ToString());

            // Each mode in this list gets the double re-spins processor set registered below.
            foreach (var mode in new[] { Slot385ReSpinsConfig.DoubleReSpinsIdWithMultiplier, Slot385ReSpinsConfig.TripleReSpinsIdWithMultiplier })
                RegisterDoubleReSpinsMode(builder, mode.ToString());
        }

        private void RegisterMultiplier(ContainerBuilder builder)
        {
            // The multiplier icon ids are taken from the 356 config's "MultiplierIcons" tag.
            builder.Register(c => new Slot385MultiplierDataProvider(c.Resolve<IResponseProvider<SpinResponse>>(),
                    c.Resolve<Slot356Config>().Icons.IconsIdsByTag["MultiplierIcons"]))
                .InstancePerLifetimeScope();

            // The regular re-spins multiplier data reads multipliers through the 317 sticky icon
            // renderer controller.
            builder.Register(c => new Slot385ReSpinMultiplierDataProvider(c.Resolve<Slot356IconsConfig>().MultiplierByIconId,
                    c.Resolve<ISlot317StickyIconRendererController>()))
                .InstancePerLifetimeScope();

            // The double re-spins multiplier data reads the sticky icon controller that the 356
            // module registered under the DoubleReSpins name, not the regular one.
            builder.Register(c => new Slot385DoubleRsMultiplierDataProvider(c.Resolve<Slot356IconsConfig>().MultiplierByIconId,
                    c.ResolveNamed<IStickyIconController>(Slot356ReSpinsModule.DoubleReSpins)))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot385DoubleRsMultiplierProcessor>().InstancePerLifetimeScope();

            // Registered both as itself and as the interface, so within one scope both ways of
            // resolving it return the same instance.
            builder.RegisterType<Slot385MultiplierWinProcessor>()
                .AsSelf()
                .As<ISlot385ReSpinsWinProcessor>()
                .InstancePerLifetimeScope();
        }

        // a frame on each line of multiplier icons, in the regular and the double re-spins slots (holder name: a guess)
        private void RegisterHighlightFrames(ContainerBuilder builder)
        {
            // Builds one frame controller for a given slot mode. Every frame shares the holder
            // name and the one scoped multiplier data provider.
            Slot385HighlightFrameController Frames(IComponentContext c, int slotMode) => new Slot385HighlightFrameController(
                HighlightHolder, slotMode, c.Resolve<Slot385MultiplierDataProvider>(), c.Resolve<IMultiReelsConfigs>(),
                c.Resolve<ISlotUiControlFactory>(), c.Resolve<ISlotSceneProvider>());

            builder.Register(c =>
                {
                    var switcherConfig = c.Resolve<Slot356SlotSwitcherConfig>();
                    // Three frame controllers, one each for the regular re-spins slot and the left
                    // and right double slots, are wrapped in one aggregate exposed as the frame
                    // interface.
                    return new Slot385HighlightFrameAggregationController(
                        Frames(c, switcherConfig.RegularReSpinsSlotMode),
                        Frames(c, switcherConfig.DoubleReSpinsSlotLeftId),
                        Frames(c, switcherConfig.DoubleReSpinsSlotRightId));
                })
                .As<ISlot385HighlightFrameController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot385HighlightFrameComponent>().InstancePerLifetimeScope();
        }

        private void RegisterWinProcessors(ContainerBuilder builder)
        {
            // A constructor parameter of type ISlot317BonusReelController receives the concrete
            // Slot317BonusReelController, which must itself be resolvable from the container.
            builder.RegisterType<Slot385BonusReelController>()
                .WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(ISlot317BonusReelController),
                    (p, c) => c.Resolve<Slot317BonusReelController>()))
                .InstancePerLifetimeScope();

            // These four replace the 356 services through the "last registration wins" rule for
            // single resolution.
            builder.RegisterType<Slot385EndRegularReSpinsWinProcessor>().As<ISlot356EndReSpinsWinProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot385EndDoubleReSpinsWinProcessor>().As<ISlot356EndDoubleReSpinsWinProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot385DoubleRsWinDataProvider>().As<ISlot356DoubleRsWinDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot385DoubleRsControllerFacade>().As<ISlot356DoubleRsControllerFacade>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers six processors for one regular mode: begin, pre, process, retrigger, end and
        /// recovery. Begin, end and recovery are 385's; the other three are 356's. Autofac keeps
        /// every registration of an interface, so all modes' processors can be resolved together as
        /// a collection.
        /// </summary>
        private void RegisterRegularReSpinsMode(ContainerBuilder builder, string mode)
        {
            builder.RegisterType<Slot385BeginRegularRsWithMultiplier>()
                .WithParameter(TypedParameter.From(mode))
                .As<IBeginReSpinsProcessor>()
                .InstancePerLifetimeScope();

            // The pre-processor gets the named start re-spin action provider, and the processor
            // below gets the stop one.
            builder.RegisterType<Slot356ReSpinsPreProcessor>()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(Slot356ReSpinsModule.ActionProviders.StartReSpin))
                .WithParameter(TypedParameter.From(mode))
                .As<IReSpinsPreProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356RegularReSpinsProcessor>()
                .WithParameter(TypedParameter.From(mode))
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(Slot356ReSpinsModule.ActionProviders.StopReSpin))
                .As<IReSpinsProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356RegularRetriggerReSpinsProcessor>()
                .WithParameter(TypedParameter.From(mode))
                .As<IRetriggerReSpinsProcessor>()
                .InstancePerLifetimeScope();

            // The end processor gets the engines provider registered under the inherited
            // RegularReSpinsEngineProvider name.
            builder.RegisterType<Slot385EndRegularRsWithMultiplier>()
                .WithParameter(TypedParameter.From(mode))
                .WithParameter(ResolvedParameter.ForNamed<DefaultModeEnginesProvider>(RegularReSpinsEngineProvider))
                .As<IEndReSpinsProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot385RecoveryRegularRsWithMultiplier>()
                .WithParameter(TypedParameter.From(mode))
                .As<IRecoveryReSpinsProcessor>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the same six roles for one double mode. Only the begin processor is 385's; the
        /// others are 356's.
        /// </summary>
        private void RegisterDoubleReSpinsMode(ContainerBuilder builder, string mode)
        {
            // Begin and recovery both get the social jackpot anticipation controller named by the
            // constructor's string.
            builder.RegisterType<Slot385BeginDoubleReSpinsProcessor>()
                .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>(_socialJackpotDependencyConstant))
                .WithParameter(TypedParameter.From(mode))
                .As<IBeginReSpinsProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356DoubleReSpinsPreProcessor>()
                .WithParameter(TypedParameter.From(mode))
                .As<IReSpinsPreProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356DoubleReSpinsProcessor>()
                .WithParameter(TypedParameter.From(mode))
                .As<IReSpinsProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356DoubleRetriggerReSpinsProcessor>()
                .WithParameter(TypedParameter.From(mode))
                .As<IRetriggerReSpinsProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356EndDoubleReSpinsProcessor>()
                .WithParameter(TypedParameter.From(mode))
                .As<IEndReSpinsProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot356DoubleRecoveryReSpinsProcessor>()
                .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>(_socialJackpotDependencyConstant))
                .WithParameter(TypedParameter.From(mode))
                .As<IRecoveryReSpinsProcessor>()
                .InstancePerLifetimeScope();
        }
    }
}
