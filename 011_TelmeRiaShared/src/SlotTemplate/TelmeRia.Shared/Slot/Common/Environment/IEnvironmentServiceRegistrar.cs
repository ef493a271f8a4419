/*
 * Pairs an async initialization step with registration of services into an Autofac
 * ContainerBuilder.
 */
namespace TelmeRia.Shared.Slot.Common.Environment
{
    using Autofac;
    using System.Threading.Tasks;

    public interface IEnvironmentServiceRegistrar
    {
        Task InitializeAsync();

        void Register(ContainerBuilder builder);
    }
}
