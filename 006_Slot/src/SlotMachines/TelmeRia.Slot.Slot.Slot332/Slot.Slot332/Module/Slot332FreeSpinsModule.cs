/*
 * Registers the free-spin feature for this slot, each service shared within its lifetime scope:
 * wild meter components and controllers, recovery, a view reels converter, a scatter win animation
 * chain, a start controller, and the free-spin stop worker with its transition controller. The
 * scatter chain is linked by name. Slot332ScatterAnimationIconProvider is registered as
 * ScatterIconsProvider, SlotIconsWinAnimationProvider takes it and is registered as
 * ScatterWinAnimation, and the start controller receives that. The rising wild facade and the stop
 * worker both take the action provider named RegularStopActionProvider.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.Win;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot332.FreeSpins;
using TelmeRia.Slot.Slot.Slot332.ActionProvider;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Slot.Slot.Slot332.Wild.View;
using TelmeRia.Slot.Slot.Slot332.Workers;
using TelmeRia.Slot.Slot.Slot332.Providers;

namespace TelmeRia.Slot.Slot.Slot332.Module
{
    public class Slot332FreeSpinsModule : Autofac.Module
    {
        public const string MakeRequestToStopFs = "MakeRequestToStopFs";
        public const string ScatterWinAnimation = "ScatterWinAnimation";
        public const string ScatterIconsProvider = "ScatterIconsProvider";
        public const string ScatterIconsAnimationProviderWithSound = "ScatterIconsAnimationProviderWithSound";
        /// <summary>
        /// The value equals the constant of the same name in Slot332CustomAnimationsModule, so both
        /// modules resolve the same named stop action provider and must be kept in step.
        /// </summary>
        public const string RegularStopActionProvider = "RegularStopActionProvider";

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            builder
                .RegisterType<Slot332FsWildMeterComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot332FreeSpinRecoveryComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot332FsViewReelsConvertor>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot332ScatterAnimationIconProvider>()
                .Named<IWinAnimationIconsProvider>(ScatterIconsProvider)
                .InstancePerLifetimeScope();

            // Registered under a name rather than as a plain service, so it is injected only where
            // ScatterWinAnimation is asked for by name, as in the start controller below.
            builder
                .RegisterType<SlotIconsWinAnimationProvider>()
                .Named<ISlotActionProvider>(ScatterWinAnimation)
                .WithParameter(ResolvedParameter.ForNamed<IWinAnimationIconsProvider>(ScatterIconsProvider))
                .InstancePerLifetimeScope();
            
            // Takes the "FreeSpinsSounds" sound model, unlike the regular stop provider, which is
            // given "RegularSounds".
            builder
                .RegisterType<Slot332FsRisingWildControllerFacade>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(RegularStopActionProvider))
                .InstancePerLifetimeScope(); 

            builder
                .RegisterType<Slot332FreeSpinsWildMeterController>()
                .InstancePerLifetimeScope(); 
            
            builder
                .RegisterType<Slot332TriggerIndicatorController>()
                .InstancePerLifetimeScope(); 
            
            builder
                .RegisterType<Slot332FsMainWildMeterController>()
                .InstancePerLifetimeScope(); 

            builder
                .RegisterType<Slot332FreeSpinsStartController>()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ScatterWinAnimation))
                .InstancePerLifetimeScope(); 

            // Named MakeRequestToStopFs so that it stays apart from the regular-spin worker that
            // is registered under MakeRequestToStop.
            builder
                .RegisterType<Slot332MakeRequestToFsStopWorker>()
                .Named<IWorker>(MakeRequestToStopFs)
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(RegularStopActionProvider))
                .InstancePerLifetimeScope();

            // Same MakeRequest to Stop key pair as the regular-spin controllers, but the
            // transition type is the free-spin one and the worker is the free-spin worker.
            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(MakeRequestToStopFs))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
        }
    }
}
