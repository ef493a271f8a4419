/*
 * Extends slot 118's module by swapping in slot 150's versions of several services: params, icon
 * enumerator, reel engine, scatter, free spins and regular spin animations, and the footer event
 * sender. It also adds slot 150's jackpot, mini slot animator and switcher, background, sound,
 * tooltip and hide components. Registrations follow base.Load, so for any service that slot 118's
 * module also registers, the ones here become the default.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.CheatArea.Template;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.InnerTickableJackpot;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot118;
using TelmeRia.Slot.Slot.Slot118.StateMachine;
using TelmeRia.Slot.Slot.Slot150;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common.Utils;
using System.Linq;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The scope of slot 150 and the slots made on it (226): slot 118's scope (a main engine and five mini slots)
    /// with slot 150's params, icons, jackpot panel, mini slots and animations.
    /// </summary>
    public class Slot150BuilderModule : Slot118BuilderModule
    {
        /// <summary>
        /// Derived modules override this to use their own id.
        /// </summary>
        protected virtual int MachineId => 150;

        /// <summary>
        /// Tied to MachineId, so overriding MachineId moves SubGameId too.
        /// </summary>
        protected override int SubGameId => MachineId;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Built through PostConstructionFactory once per scope instead of by Autofac's
            // constructor selection.
            builder.Register(c => PostConstructionFactory.Create<Slot150SlotParams>()).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<Slot150IconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            // One instance per scope serves both Slot150JackpotComponent and IJackpotComponent
            // requests.
            builder.RegisterType<Slot150JackpotComponent>().AsSelf().As<IJackpotComponent>().InstancePerLifetimeScope();
            // The jackpot icon list is passed to the constructor parameter of its type; the
            // remaining parameters come from the container.
            builder.RegisterType<Slot118MiniSlotWinManager>().WithParameter(TypedParameter.From(Slot150Constants.JackpotIcons)).InstancePerLifetimeScope();
            builder.RegisterType<Slot150ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot150FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot150MiniSlotAnimatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot150MiniSlotsSwitcher>().InstancePerLifetimeScope();
            // Components that ask for ReelEngineComponentBase now get slot 150's reel engine.
            builder.RegisterType<Slot150ReelEngineComponent>().As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            builder.RegisterType<Slot150FreeSpinsBgSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AdditionalFreeSpinsBgComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot118TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot150DeinitSlotVideosComponent>().InstancePerLifetimeScope();
            builder.RegisterType<InfoTooltipComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot150HideSlotComponent>().InstancePerLifetimeScope();
            builder.RegisterType<WelcomeSoundComponent>().InstancePerLifetimeScope();
            // Slot 150's free spins and regular spin animations stand in for the base service
            // types.
            builder.RegisterType<Slot150FreeSpinsAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot150RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
        }
    }
}
