/*
 * Registers the start-of-slot popup services for this slot with Autofac: a validator, the popup
 * controllers, and a StartSlotComponent whose start controller is a composite that holds only the
 * default controller.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Slot.Slot.Slot277.StartPopup;

namespace TelmeRia.Slot.Slot.Slot309
{
    /// <summary>
    /// Модуль зависимостей для попапа на слоте 309
    /// </summary>
    public class Slot309StartPopupModule : Module
    {
        /// <summary>
        /// Грузит зависимости пополапа 309 машинки
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // ExternallyOwned means the container does not dispose these instances.
            builder.RegisterType<Slot277StartSlotPopupValidator>().As<IStartSlotPopupValidator>().ExternallyOwned();
            builder.RegisterType<ShowStartSlotPopupController>().ExternallyOwned();
            builder.RegisterType<ShowStartSlotController>()
                .As<IStartSlotPopupController>()
                .InstancePerLifetimeScope();

            // The named parameter routes the composite controller, rather than the default one,
            // into the component. The names must match the registrations below. Autofac looks them
            // up at resolve time, so their order in this method does not matter.
            builder.RegisterType<StartSlotComponent>()
                .WithParameter(ResolvedParameter.ForNamed<IStartSlotController>("CompositeStartSlotController"))
                .InstancePerLifetimeScope();

            builder.Register(c => new CompositeStartSlotController(new IStartSlotController[]
                {
                    c.ResolveNamed<IStartSlotController>("DefaultStartSlotController")
                }))
                .Named<IStartSlotController>("CompositeStartSlotController");

            builder.RegisterType<DefaultStartSlotController>()
                .Named<IStartSlotController>("DefaultStartSlotController")
                .InstancePerLifetimeScope();
        }
    }
}
