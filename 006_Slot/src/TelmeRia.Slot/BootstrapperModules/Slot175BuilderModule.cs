using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot129;
using TelmeRia.Slot.Slot.Slot134.Jackpot;
using TelmeRia.Slot.Slot.Slot175;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot 175's module: its slot params (the nudging enumerator), footer (with the total win that TotalWinAnimationComponent counts) and its event sender, the scatter's landing, the
    /// volcano jackpot (slot 134's helper and plain jackpot config: the volcano is 134's jackpot icon too), the start
    /// popup, the sticky wild volcano drawn over the others, the nudging and the sounds that Slot175Builder adds.
    /// </summary>
    public class Slot175BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot175SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot175FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();

            builder.Register(c => new BaseSingleLandingAnimationComponent<ConditionalLandingAnimator>(false, Slot175Constants.ScatterIconId)).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.Register(c => new LandedIconComponent(new[] { Slot175Constants.ScatterIconId }, "anim", "anticipation")).InstancePerLifetimeScope();

            builder.Register(c => new JackpotConfig()).InstancePerLifetimeScope();
            builder.RegisterType<Slot134JackpotHelper>().As<IJackpotHelper>().As<IBaseJackpotHelper>().InstancePerLifetimeScope();
            builder.RegisterType<Slot175JackpotComponent>().InstancePerLifetimeScope();

            builder.RegisterType<StartSlotPopupComponent>().InstancePerLifetimeScope();
            builder.Register(c => new StickyIconsDrawOrderComponent(new List<int> { Slot175Constants.ScatterIconId }, Slot175Constants.WildVolcanoIconId)).InstancePerLifetimeScope();
            builder.Register(c => new BaseStickyWildHelper(Slot175Constants.WildVolcanoIconId)).InstancePerLifetimeScope();
            builder.RegisterType<Slot175StickyIconComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot175NudgingComponent>().InstancePerLifetimeScope();

            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AdditionalFreeSpinsBgComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
        }
    }
}
