/*
 * Registers what starts the re-spins and binds it to the state machine. The fallen icons provider
 * feeds the start animation provider. That provider goes into one named worker together with the
 * slot switcher, the fallen icons controller, the popup controller, the win lines provider and the
 * frame pulse, and a WorkerTransitionController attaches the worker to the MakeRequest-to-Stop
 * transition.
 */
using System.Linq;
using Autofac;
using Autofac.Core;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot245;
using TelmeRia.Slot.Slot.Slot245.FallenIcons;
using TelmeRia.Slot.Slot.Slot288.ReSpinLogic;
using Monosyne;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot288.Modules
{
    /// <summary>
    /// The begin of slot 288's re-spins (MakeRequest to Stop of the begin re-spins): the stop and win lines, the
    /// fallen icons' start animation, the start popup, the switch to the re-spins and the first fallen icons, by
    /// Slot288BeginReSpinsWorker (245's begin re-spins transition does this on 245).
    /// </summary>
    public class Slot288ReSpinsLogicModule : Module
    {
        /// <summary>
        /// Name shared by the worker registration and the transition controller's resolved
        /// parameter.
        /// </summary>
        private const string BeginReSpinsWorker = nameof(BeginReSpinsWorker);

        protected override void Load(ContainerBuilder builder)
        {
            // The state ids are flattened from every entry of FallenIconsStateIds and
            // deduplicated. For example, entries holding [1, 2] and [2, 3] give [1, 2, 3].
            builder.Register(c => new Slot245FallenIconsStartAnimationProvider(
                    c.Resolve<IReelEngine>(),
                    c.Resolve<IFallenIconsProvider>(),
                    c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<Slot245Config>().FallenIconsStateIds.SelectMany(i => i.Value).Distinct().ToList(),
                    c.Resolve<IStageHolder>()))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot245FallenIconsProvider>().As<IFallenIconsProvider>().InstancePerLifetimeScope();

            // Constructed by hand. Slot245FallenIconsController and Slot245WinLinesActionProvider
            // are resolved as concrete types that this module does not register, so the container
            // has to supply them from another registration or the resolve throws.
            builder.Register(c => new Slot288BeginReSpinsWorker(
                    c.Resolve<ISlotSwitcherController>(),
                    c.Resolve<Slot245FallenIconsStartAnimationProvider>(),
                    c.Resolve<Slot245FallenIconsController>(),
                    c.Resolve<IReSpinsPopupController>(),
                    c.Resolve<Slot245WinLinesActionProvider>(),
                    c.Resolve<IFramePulse>()))
                .Named<IWorker>(BeginReSpinsWorker)
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(BeginReSpinsWorker))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopBeginRespins<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
        }
    }
}
