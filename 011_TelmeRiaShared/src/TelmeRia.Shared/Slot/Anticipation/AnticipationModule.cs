using Autofac;

namespace TelmeRia.Shared.Slot.Anticipation
{
    /// <summary>
    /// The anticipation that every machine shares: the provider of the reels' anticipation and the component that
    /// finds it on each spin. The machine registers its calculator, its controller and its reel anticipator factory.
    /// </summary>
    public class AnticipationModule : global::Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<AnticipationProvider>()
                .As<IAnticipationProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<AnticipationComponent>().InstancePerLifetimeScope();
        }
    }
}
