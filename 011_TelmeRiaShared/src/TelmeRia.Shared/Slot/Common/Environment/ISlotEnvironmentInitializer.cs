/*
 * Exposes a UI control factory initializer and asynchronously produces an Autofac ILifetimeScope;
 * the call can be cancelled by token.
 */
namespace TelmeRia.Shared.Slot.Common.Environment
{
    using Autofac;
    using TelmeRia.Shared.UI;
    using System.Threading;
    using System.Threading.Tasks;

    public interface ISlotEnvironmentInitializer
    {
        ISlotUiControlFactoryInitializer FactoryInitializer { get; }

        Task<ILifetimeScope> InitializeAsync(CancellationToken token);
    }
}
