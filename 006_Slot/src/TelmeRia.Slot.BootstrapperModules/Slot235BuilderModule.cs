using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot188;
using TelmeRia.Slot.Slot.Slot235;
using TelmeRia.Slot.Slot.Slot235.Animations;
using TelmeRia.Slot.Slot.Slot235.Characters;
using TelmeRia.Slot.Slot.Slot235.StateMachine;
using TelmeRia.Slot.Slot.Slot253.SlotSwitcher;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The scope of slot 235: its state machine behavior and custom config, and the components its builder adds (the
    /// landed hunter and monster icons, the plain and elven wild reels, the hunters' multipliers, reel characters and
    /// monster board, start popup, stage background, info panel, sounds, and the re-spins event sender of slot 214,
    /// which Slot253EventSender is). Its slot params are the common ones (five reels of three lines).
    /// </summary>
    public class Slot235BuilderModule : DynamicGameStateMachineBuilderModule
    {
        private const int SubGameId = 235;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot235StateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot235Config>(SubGameId)).InstancePerLifetimeScope();

            builder.Register(c => new LandedIconComponent(Slot235Constants.LandingIconsIds, "anim", "anticipation")).InstancePerLifetimeScope();
            builder.Register(c => new Slot188WildReelComponent(Slot235Constants.WildIconId)).InstancePerLifetimeScope();
            builder.Register(c => new Slot235WildReelComponent(Slot235Constants.ElvenWildIconId)).InstancePerLifetimeScope();
            builder.RegisterType<Slot235MultipliersComponent>().AsSelf().As<IMultipliersProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot235LandedIconsComponent>().InstancePerLifetimeScope();
            builder.Register(c => new DefaultIconsDrawOrderComponent(Slot235Constants.LandingIconsIds, Slot235Constants.LandingIconsIds)).InstancePerLifetimeScope();
            builder.RegisterType<Slot235ReelCharactersComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot235StartSlotPopupComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot235StageBackgroundComponent()).InstancePerLifetimeScope();
            builder.RegisterType<Slot235InfoPanelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotPopupController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot235MonsterComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot235SoundComponent(c.Resolve<SlotStateListenerComponent>())).InstancePerLifetimeScope();
            builder.RegisterType<ReSpinsActivityEngineDetector>().As<IActivityReSpinDetector>().InstancePerLifetimeScope();
            builder.RegisterType<Slot253EventSender>().InstancePerLifetimeScope();
        }
    }
}
