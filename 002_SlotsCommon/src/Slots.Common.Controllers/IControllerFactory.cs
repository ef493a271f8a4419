/*
 * Creates builders for controllers rather than the controllers themselves, so each result is
 * configured and built through IControllerBuilder. The overloads take an optional Autofac scope or
 * container and can also take a parameter value.
 */
using Autofac;
using System.Collections.Generic;

namespace Slots.Common.Controllers
{
    public interface IControllerFactory
    {
        IControllerBuilder<T> CreateEx<T>(ILifetimeScope container = null)
            where T : ControllerBase;

        IControllerBuilder<T> CreateEx<T, TParam>(TParam param, ILifetimeScope container = null)
            where T : ControllerBase;

        /// <summary>
        /// T only sets the result type, while type chooses the concrete controller; these overloads
        /// take an IContainer rather than a lifetime scope.
        /// </summary>
        IControllerBuilder<T> CreateExByType<T>(System.Type type, IContainer container = null)
            where T : ControllerBase;

        /// <summary>
        /// serviceKey selects an Autofac keyed registration.
        /// </summary>
        IControllerBuilder<T> CreateExByTypeKeyed<T>(System.Type type, object serviceKey, IContainer container = null)
            where T : ControllerBase;

        IControllerBuilder<T> CreateExByTypeKeyed<T, TParam>(System.Type type, TParam param, object serviceKey, IContainer container = null)
            where T : ControllerBase;

        /// <summary>
        /// Returns a builder for each matching type rather than one builder.
        /// </summary>
        IEnumerable<IControllerBuilder<T>> CreateAllExByType<T, TParam>(TParam param, IContainer container = null)
            where T : ControllerBase;

        IEnumerable<IControllerBuilder<T>> CreateAllExByType<T>(IContainer container = null)
            where T : ControllerBase;
    }
}
