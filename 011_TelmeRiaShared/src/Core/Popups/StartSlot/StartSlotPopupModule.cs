/*
 * Autofac module that wires the start-slot chain. StartSlotComponent receives the controller named
 * "CompositeStartSlotController", which wraps the one named "DefaultStartSlotController". That
 * default controller in turn uses the validator and ShowStartSlotController.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Popups.StartSlot.DynamicAssets;

namespace TelmeRia.Shared.Popups.StartSlot
{
    public class StartSlotPopupModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // The popup controllers and the validator are ExternallyOwned, so the container never
            // disposes them. Controllers opened through MachineOpenPopupManager are disposed there
            // instead.
            builder.RegisterType<StartSlotPopupWithDynamicAssetsController>().ExternallyOwned();
            builder.RegisterType<StartSlotPopupValidator>().As<IStartSlotPopupValidator>().ExternallyOwned();
            builder.RegisterType<ShowStartSlotPopupController>().ExternallyOwned();

            builder.RegisterType<StartSlotComponent>().WithParameter(ResolvedParameter.ForNamed<IStartSlotController>("CompositeStartSlotController")).InstancePerLifetimeScope();

            builder.RegisterType<ShowStartSlotController>().As<IStartSlotPopupController>().InstancePerLifetimeScope();

            // The composite is built by a lambda with no lifetime set, which Autofac treats as a
            // new instance per resolve. Adding another child means adding another ResolveNamed
            // argument here.
            builder.Register(c => new CompositeStartSlotController(c.ResolveNamed<IStartSlotController>("DefaultStartSlotController")))
                   .Named<IStartSlotController>("CompositeStartSlotController");

            builder.RegisterType<DefaultStartSlotController>().Named<IStartSlotController>("DefaultStartSlotController").InstancePerLifetimeScope();

            // Dynamic assets template providers factories
            builder.RegisterType<DynamicAssets.Default.DynamicAssetsSlotStartPopupFactory>().As<Slots.Common.DynamicAssets.Templates.IDynamicAssetsContentFactory>().InstancePerLifetimeScope();
            builder.RegisterType<DynamicAssets.CloseButton.DynamicAssetsSlotStartWithCloseButtonPopupFactory>().As<Slots.Common.DynamicAssets.Templates.IDynamicAssetsContentFactory>().InstancePerLifetimeScope();
        }
    }
}
