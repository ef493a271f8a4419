/*
 * Turns Autofac registrations into controller builders. Most methods only capture how to resolve,
 * so the controller is made when BuildAsync runs, from the given container or else the factory's
 * own scope. The CreateAll methods resolve every registered controller at once and wrap each
 * instance. An optional parameter reaches the constructor as a typed parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Core;

namespace Slots.Common.Controllers
{
    /// <summary>
    /// Makes controllers from the lifetime scope they are registered in (the caller's, else the one this factory was
    /// resolved from), a parameter (if any) going to the controller's constructor; the builder then sets the
    /// controller's canvas and view context and initializes it.
    /// </summary>
    public class ControllerFactory : IControllerFactory
    {
        private readonly ILifetimeScope _scope;

        public ControllerFactory(ILifetimeScope scope)
        {
            _scope = scope;
        }

        public IControllerBuilder<T> CreateEx<T>(ILifetimeScope container = null)
            where T : ControllerBase
        {
            // The scope is chosen when the builder builds, not when this is called.
            return new ControllerBuilder<T>(() => (container ?? _scope).Resolve<T>());
        }

        public IControllerBuilder<T> CreateEx<T, TParam>(TParam param, ILifetimeScope container = null)
            where T : ControllerBase
        {
            return new ControllerBuilder<T>(() => (container ?? _scope).Resolve<T>(Parameter(param)));
        }

        public IControllerBuilder<T> CreateExByType<T>(Type type, IContainer container = null)
            where T : ControllerBase
        {
            // The resolved object is cast to T, so a type that is not a T throws
            // InvalidCastException when the builder builds.
            return new ControllerBuilder<T>(() => (T)(container ?? _scope).Resolve(type));
        }

        public IControllerBuilder<T> CreateExByTypeKeyed<T>(Type type, object serviceKey, IContainer container = null)
            where T : ControllerBase
        {
            return new ControllerBuilder<T>(() => (T)(container ?? _scope).ResolveKeyed(serviceKey, type));
        }

        public IControllerBuilder<T> CreateExByTypeKeyed<T, TParam>(Type type, TParam param, object serviceKey, IContainer container = null)
            where T : ControllerBase
        {
            return new ControllerBuilder<T>(() => (T)(container ?? _scope).ResolveKeyed(serviceKey, type, Parameter(param)));
        }

        public IEnumerable<IControllerBuilder<T>> CreateAllExByType<T, TParam>(TParam param, IContainer container = null)
            where T : ControllerBase
        {
            // All registered T are resolved now, with the parameter. Each builder returns its one
            // instance every time it builds.
            return (container ?? _scope).Resolve<IEnumerable<T>>(Parameter(param))
                .Select(controller => new ControllerBuilder<T>(() => controller)).ToList();
        }

        public IEnumerable<IControllerBuilder<T>> CreateAllExByType<T>(IContainer container = null)
            where T : ControllerBase
        {
            return (container ?? _scope).Resolve<IEnumerable<T>>()
                .Select(controller => new ControllerBuilder<T>(() => controller)).ToList();
        }

        /// <summary>
        /// Matched by the declared type TParam, not the runtime type: CreateEx&lt;C,
        /// object&gt;("x") supplies the string only to a constructor parameter of type object.
        /// </summary>
        private static Parameter Parameter<TParam>(TParam param)
        {
            return new TypedParameter(typeof(TParam), param);
        }
    }
}
