/*
 * Wires the respin feature into Autofac as two parallel chains, Single and Double, each running
 * from an icon movement controller through a sticky icon controller to a sticky icon processor.
 * The chains register the same service interfaces, so names keep them apart, and ResolvedParameter
 * lambdas pick the right named link at resolve time. Collect and split controllers, the
 * color-keyed respin processors and the end-of-respins collectors then attach to one chain or the
 * other. Every registration is per lifetime scope, so within one scope all consumers of a chain
 * share the same sticky icon controller and whatever state it holds.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Components.SkippableToken;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot366.Features.Respins;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Collect;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.EndCollect;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Processor;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Split;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Sticky;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Workers;

namespace TelmeRia.Slot.Slot.Slot366.Module
{
    /// <summary>
    /// Registration order inside Load does not matter for the named lookups: each ResolvedParameter
    /// or Register lambda runs only when a component is resolved, after the container is built.
    /// </summary>
    public class Slot366RespinsModesModule : global::Autofac.Module
    {
        /// <summary>
        /// Registration names for the Single chain; each one links a component to the next by name
        /// rather than by type, because both chains register the same interfaces.
        /// </summary>
        private const string RespinsSingleMovementController = nameof(RespinsSingleMovementController);
        private const string RespinsSingleStickyController = nameof(RespinsSingleStickyController);
        private const string RespinsSingleProcessor = nameof(RespinsSingleProcessor);
        private const string RespinsSingleCollectMode = nameof(RespinsSingleCollectMode);
        private const string RespinsSingleSplitMode = nameof(RespinsSingleSplitMode);
        
        /// <summary>
        /// Registration names for the Double chain, mirroring the Single set one for one so every
        /// Single component has a Double counterpart.
        /// </summary>
        private const string RespinsDoubleMovementController = nameof(RespinsDoubleMovementController);
        private const string RespinsDoubleStickyController = nameof(RespinsDoubleStickyController);
        private const string RespinsDoubleProcessor = nameof(RespinsDoubleProcessor);
        private const string RespinsDoubleCollectMode = nameof(RespinsDoubleCollectMode);
        private const string RespinsDoubleSplitMode = nameof(RespinsDoubleSplitMode);
        
        protected override void Load(ContainerBuilder builder)
        {
            // Registered as the interface only, so consumers must ask for
            // ISlot366RespinsInfoProvider rather than the concrete type.
            builder.RegisterType<Slot366RespinsInfoProvider>().As<ISlot366RespinsInfoProvider>().InstancePerLifetimeScope();
            
            // Registered as its own type with no interface, so it is resolved by the concrete
            // class.
            builder.RegisterType<SlotSkippableTokenProvider>().InstancePerLifetimeScope();

            // Both chains must be registered, because the modes, processors and end collectors
            // below resolve by their names and would fail at resolve time if a name were missing.
            RegisterSingleReSpins(builder);
            RegisterDoubleReSpins(builder);
            
            RegisterModes(builder);
            RegisterProcessors(builder);
            
            RegisterEndCollectors(builder);
        }

        /// <summary>
        /// Builds the Single chain: a movement controller on "sticky_holder" feeds a sticky icon
        /// controller, which feeds a sticky icon processor.
        /// </summary>
        private void RegisterSingleReSpins(ContainerBuilder builder)
        {
            // TypedParameter matches by type, so the string goes to the constructor's string
            // parameter and 13 to its int parameter.
            builder.RegisterType<ReelsAreaIconMovementController>().WithParameter(TypedParameter.From("sticky_holder"))
                .WithParameter(TypedParameter.From(13))
                .Named<IIconMovementController>(RespinsSingleMovementController)
                .InstancePerLifetimeScope();

            // The first lambda picks the constructor parameter by type and the second supplies the
            // Single movement controller; without it Autofac would look for an unnamed
            // IIconMovementController.
            builder.RegisterType<StickyIconController>().Named<IStickyIconController>(RespinsSingleStickyController)
                .WithParameter(new ResolvedParameter((x, y) => x.ParameterType == typeof(IIconMovementController), (x, y) => y.ResolveNamed<IIconMovementController>(RespinsSingleMovementController)))
                .InstancePerLifetimeScope();
            
            // Shares the Single sticky icon controller instance within the scope with the Single
            // collect, split and end-collector components.
            builder.RegisterType<Slot366StickyIconProcessor>().Named<ISlot366StickyIconProcessor>(RespinsSingleProcessor)
                .WithParameter(new ResolvedParameter((x, y) => x.ParameterType == typeof(IStickyIconController), (x, y) => y.ResolveNamed<IStickyIconController>(RespinsSingleStickyController)))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Builds the Double chain the same way, but on "sticky_holder_red" and with the red
        /// movement controller type.
        /// </summary>
        private void RegisterDoubleReSpins(ContainerBuilder builder)
        {
            // This position provider is registered here without a name, so any component in the
            // container that needs it receives the same per-scope instance.
            builder.RegisterType<Slot366ReelsAreaIconMovementPositionProvider>().As<ISlot366ReelsAreaIconMovementPositionProvider>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot366RedReSpinReelsAreaIconMovementController>().WithParameter(TypedParameter.From("sticky_holder_red"))
                .WithParameter(TypedParameter.From(13))
                .Named<IIconMovementController>(RespinsDoubleMovementController)
                .InstancePerLifetimeScope();

            // The same StickyIconController class as the Single chain, made distinct only by its
            // name and by the movement controller it is given.
            builder.RegisterType<StickyIconController>().Named<IStickyIconController>(RespinsDoubleStickyController)
                .WithParameter(new ResolvedParameter((x, y) => x.ParameterType == typeof(IIconMovementController), (x, y) => y.ResolveNamed<IIconMovementController>(RespinsDoubleMovementController)))
                .InstancePerLifetimeScope();
            
            // Same processor class as the Single chain; only the injected sticky controller
            // differs.
            builder.RegisterType<Slot366StickyIconProcessor>().Named<ISlot366StickyIconProcessor>(RespinsDoubleProcessor)
                .WithParameter(new ResolvedParameter((x, y) => x.ParameterType == typeof(IStickyIconController), (x, y) => y.ResolveNamed<IStickyIconController>(RespinsDoubleStickyController)))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers one collect controller and one split controller per chain; each differs only
        /// in which named sticky icon controller it receives.
        /// </summary>
        private void RegisterModes(ContainerBuilder builder)
        {
            //collect
            builder.RegisterType<Slot366ScatCollectProvider>().As<ISlot366ScatCollectProvider>().InstancePerLifetimeScope();
            
            // Named registrations replace the default one here, so resolving
            // Slot366CollectController without a name finds nothing; consumers must use
            // RespinsSingleCollectMode or RespinsDoubleCollectMode.
            builder.RegisterType<Slot366CollectController>()
                .WithParameter(new ResolvedParameter((x, y) => x.ParameterType == typeof(IStickyIconController), (x, y) => y.ResolveNamed<IStickyIconController>(RespinsSingleStickyController)))
                .Named<Slot366CollectController>(RespinsSingleCollectMode)
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot366CollectController>()
                .WithParameter(new ResolvedParameter((x, y) => x.ParameterType == typeof(IStickyIconController), (x, y) => y.ResolveNamed<IStickyIconController>(RespinsDoubleStickyController)))
                .Named<Slot366CollectController>(RespinsDoubleCollectMode)
                .InstancePerLifetimeScope();
            
            //split
            builder.RegisterType<Slot366ScatSplitProvider>().As<ISlot366ScatSplitProvider>().InstancePerLifetimeScope();

            // As with collect, split controllers exist only under their names.
            builder.RegisterType<Slot366SplitController>()
                .WithParameter(new ResolvedParameter((x, y) => x.ParameterType == typeof(IStickyIconController), (x, y) => y.ResolveNamed<IStickyIconController>(RespinsSingleStickyController)))
                .Named<Slot366SplitController>(RespinsSingleSplitMode)
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot366SplitController>()
                .WithParameter(new ResolvedParameter((x, y) => x.ParameterType == typeof(IStickyIconController), (x, y) => y.ResolveNamed<IStickyIconController>(RespinsDoubleStickyController)))
                .Named<Slot366SplitController>(RespinsDoubleSplitMode)
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Each processor is registered both under its color name and as the unnamed
        /// ISlot366ReSpinProcessor service, so resolving a collection of that interface yields all
        /// seven: BLUE, GREEN, RED, RED_GREEN, BLUE_RED, BLUE_GREEN and BLUE_GREEN_RED.
        /// </summary>
        private void RegisterProcessors(ContainerBuilder builder)
        {
            //single
            builder.RegisterType<Slot366BlueReSpinProcessor>()
                .WithParameter(TypedParameter.From("BLUE"))
                .WithParameter(new ResolvedParameter((x, y) => x.ParameterType == typeof(ISlot366StickyIconProcessor), (x, y) => y.ResolveNamed<ISlot366StickyIconProcessor>(RespinsSingleProcessor)))
                .WithParameter(new ResolvedParameter((x, y) => x.ParameterType == typeof(Slot366SplitController), (x, y) => y.ResolveNamed<Slot366SplitController>(RespinsSingleSplitMode)))
                .As<ISlot366ReSpinProcessor>()
                .Named<ISlot366ReSpinProcessor>("BLUE")
                .InstancePerLifetimeScope();
            
            // The string passed first matches the name the processor is registered under.
            builder.RegisterType<Slot366GreenReSpinProcessor>()
                .WithParameter(TypedParameter.From("GREEN"))
                .WithParameter(new ResolvedParameter((x, y) => x.ParameterType == typeof(ISlot366StickyIconProcessor), (x, y) => y.ResolveNamed<ISlot366StickyIconProcessor>(RespinsSingleProcessor)))
                .WithParameter(new ResolvedParameter((x, y) => x.ParameterType == typeof(Slot366CollectController), (x, y) => y.ResolveNamed<Slot366CollectController>(RespinsSingleCollectMode)))
                .As<ISlot366ReSpinProcessor>()
                .Named<ISlot366ReSpinProcessor>("GREEN")
                .InstancePerLifetimeScope();
            
            //Red
            builder.RegisterType<Slot366RedReSpinProcessor>()
                .WithParameter(TypedParameter.From("RED"))
                .WithParameter(new ResolvedParameter((x, y) => x.ParameterType == typeof(ISlot366StickyIconProcessor), (x, y) => y.ResolveNamed<ISlot366StickyIconProcessor>(RespinsDoubleProcessor)))
                .As<ISlot366ReSpinProcessor>()
                .Named<ISlot366ReSpinProcessor>("RED")
                .InstancePerLifetimeScope();
            
            //Red_Green
            builder.RegisterType<Slot366GreenReSpinProcessor>()
                .WithParameter(TypedParameter.From("RED_GREEN"))
                .WithParameter(new ResolvedParameter((x, y) => x.ParameterType == typeof(ISlot366StickyIconProcessor), (x, y) => y.ResolveNamed<ISlot366StickyIconProcessor>(RespinsDoubleProcessor)))
                .WithParameter(new ResolvedParameter((x, y) => x.ParameterType == typeof(Slot366CollectController), (x, y) => y.ResolveNamed<Slot366CollectController>(RespinsDoubleCollectMode)))
                .As<ISlot366ReSpinProcessor>()
                .Named<ISlot366ReSpinProcessor>("RED_GREEN")
                .InstancePerLifetimeScope();
            
            //Blue_Red
            builder.RegisterType<Slot366BlueReSpinProcessor>()
                .WithParameter(TypedParameter.From("BLUE_RED"))
                .WithParameter(new ResolvedParameter((x, y) => x.ParameterType == typeof(ISlot366StickyIconProcessor), (x, y) => y.ResolveNamed<ISlot366StickyIconProcessor>(RespinsDoubleProcessor)))
                .WithParameter(new ResolvedParameter((x, y) => x.ParameterType == typeof(Slot366SplitController), (x, y) => y.ResolveNamed<Slot366SplitController>(RespinsDoubleSplitMode)))
                .As<ISlot366ReSpinProcessor>()
                .Named<ISlot366ReSpinProcessor>("BLUE_RED")
                .InstancePerLifetimeScope();
            
            //Blue_Green
            builder.Register(c =>
            {
                // Composes the GREEN and BLUE processors; because they are per-scope, these are
                // the same instances that resolving "GREEN" or "BLUE" directly returns, so any
                // state they keep is shared.
                return new Slot366BlueGreenReSpinProcessor("BLUE_GREEN", c.ResolveNamed<ISlot366StickyIconProcessor>(RespinsSingleProcessor),
                    c.ResolveNamed<ISlot366ReSpinProcessor>("GREEN"), c.ResolveNamed<ISlot366ReSpinProcessor>("BLUE"));
            }).As<ISlot366ReSpinProcessor>().Named<ISlot366ReSpinProcessor>("BLUE_GREEN").InstancePerLifetimeScope();
            
            //Blue_Green_Red
            builder.Register(c =>
            {
                // The three-color combination reuses the Double-chain pair RED_GREEN and BLUE_RED
                // together with the Double sticky processor, just as BLUE_GREEN builds on the
                // Single pair.
                return new Slot366BlueGreenReSpinProcessor("BLUE_GREEN_RED", c.ResolveNamed<ISlot366StickyIconProcessor>(RespinsDoubleProcessor),
                    c.ResolveNamed<ISlot366ReSpinProcessor>("RED_GREEN"), c.ResolveNamed<ISlot366ReSpinProcessor>("BLUE_RED"));
            }).As<ISlot366ReSpinProcessor>().Named<ISlot366ReSpinProcessor>("BLUE_GREEN_RED").InstancePerLifetimeScope();
            
            // Registered as its own type.
            builder.RegisterType<Slot366ReSpinProcessorsAggregator>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers an end collector per chain, their aggregator, and the state-machine state that
        /// runs the end-of-respins collect worker.
        /// </summary>
        private void RegisterEndCollectors(ContainerBuilder builder)
        {
            // The two collector registrations are unnamed and of the same type: resolving the type
            // alone yields the last one, which is the Double collector, while resolving a
            // collection yields both.
            builder.RegisterType<Slot366ReSpinCollectorController>()
                .WithParameter(new ResolvedParameter((x, y) => x.ParameterType == typeof(IStickyIconController), (x, y) => y.ResolveNamed<IStickyIconController>(RespinsSingleStickyController)))
                .WithParameter(TypedParameter.From("ReSpinsSingleGameMode"))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot366ReSpinCollectorController>()
                .WithParameter(new ResolvedParameter((x, y) => x.ParameterType == typeof(IStickyIconController), (x, y) => y.ResolveNamed<IStickyIconController>(RespinsDoubleStickyController)))
                .WithParameter(TypedParameter.From("ReSpinsDoubleGameMode"))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot366RespinCollectorsAggregator>().InstancePerLifetimeScope();
            
            // Named so that the state controller below can select this worker among other IWorker
            // registrations.
            builder.RegisterType<Slot366EndOfRespinsCollectWorker>().Named<IWorker>(Workers.EndOfRespinsCollectWorker).InstancePerLifetimeScope();

            // Binds the named worker to the state-machine state identified by the string
            // "ScatIconCollectAll".
            builder.RegisterType<WorkerStateMachineController>().As<IStateMachineStateController>()
                .WithParameter(new ResolvedParameter((x, y) => x.ParameterType == typeof(IWorker), (x, y) => y.ResolveNamed<IWorker>(Workers.EndOfRespinsCollectWorker)))
                .WithParameter(TypedParameter.From("ScatIconCollectAll"))
                .InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Holds worker registration names; nameof makes each value equal to its constant's
        /// identifier.
        /// </summary>
        private static class Workers
        {
            public const string EndOfRespinsCollectWorker = nameof(EndOfRespinsCollectWorker);
        }
    }
}
