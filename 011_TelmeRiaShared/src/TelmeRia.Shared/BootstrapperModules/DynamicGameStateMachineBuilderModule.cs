using Autofac;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Actions.Lines.Animations;

namespace TelmeRia.Shared.BootstrapperModules
{
    /// <summary>
    /// The common slot scope with the win-line animations that DynamicGameStateMachineIocBuilder adds (they take
    /// the place of the action plan builder): regular spin, bonus, scatter and free spin animations, and the spin logic
    /// that plays auto spins without that builder (AutoSpinAnimationComponent).
    /// </summary>
    public class DynamicGameStateMachineBuilderModule : CommonGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<BonusAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AutoSpinAnimationComponent>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
        }
    }
}
