using Autofac;

namespace TelmeRia.Shared.Popups.Paytable
{
    /// <summary>
    /// The machine's paytable: the component that opens it from the footer, and the default controller
    /// (a machine registers its own PaytablePopupController after this module to show its own popup).
    /// </summary>
    public class PaytableModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<PaytablePopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<PaytablePopupController>().ExternallyOwned();
        }
    }
}
