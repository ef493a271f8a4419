using Autofac;

namespace TelmeRia.Shared.Popups.ReSpins.Modules.Infra
{
    /// <summary>The re-spins info popup: its controller, made by the machine's popup manager each time it opens.</summary>
    public class ReSpinsInfoPopupModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ReSpinsInfoPopupController>().ExternallyOwned();
        }
    }
}
