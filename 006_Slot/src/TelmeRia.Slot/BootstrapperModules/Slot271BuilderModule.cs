using Autofac;
using TelmeRia.Shared.Slot.RespinsSlot.EventSenders;
using TelmeRia.Slot.Slot.Slot248;
using TelmeRia.Slot.Slot.Slot271;
using TelmeRia.Slot.Slot.Slot271.Wheel;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The module of slot 271: slot 248's, with 271's wheel in place of the train (its controller, sound and
    /// switcher) and the respins' end event sender its builder adds.
    /// </summary>
    public class Slot271BuilderModule : Slot248BuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot271WheelControllerComponent>().As<Slot248TrainControllerComponent, ITrainController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot271WheelSoundComponent>().As<Slot248TrainSoundComponent, ITrainSound, IWheelSound>().InstancePerLifetimeScope();
            builder.RegisterType<Slot271Switcher>().As<Slot248Switcher>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinsEndEventSenderComponent>().InstancePerLifetimeScope();
        }
    }
}
