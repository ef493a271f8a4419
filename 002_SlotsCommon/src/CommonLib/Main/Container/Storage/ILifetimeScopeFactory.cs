/*
 * Autofac scope contract: Initialize takes a root scope, and both overloads need a module type T
 * with a parameterless constructor plus an optional tag, empty by default.
 */
using Autofac;
using Autofac.Core;

namespace Slots.Common
{
    /// <summary>
    /// Описывает контроллер для создания дочерних контейнеров
    /// </summary>
    public interface ILifetimeScopeFactory
    {
        ILifetimeScope GetCustomLifeTimeScope<T>(string tag = "")
            where T : IModule, new();

        ILifetimeScope GetCustomLifeTimeScope<T>(ILifetimeScope rootContainer, string tag = "")
            where T : IModule, new();

        void Initialize(ILifetimeScope rootContainer);
    }
}
