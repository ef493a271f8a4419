/*
 * Registers the paytable page factory with Autofac as externally owned, so the container never
 * disposes it.
 */
using Autofac;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace TelmeRia.Shared.SlotGame.Paytable
{
    public class DynamicPaytableModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<DynamicPaytablePageFactory>()
                .ExternallyOwned();
        }
    }
}
