/*
 * Assembles the slot's components in two phases. Callers first shape an ordered registration list
 * through the chained Add, Remove, Replace, Insert and Move methods, each of which returns this
 * bootstrapper. RegisterComponentsModule then opens a child Autofac scope holding module T. Build
 * resolves, in list order, each registration the feature checker allows and stores the results for
 * GetComponents. Build and Resolve read _scope, so RegisterComponentsModule has to run before
 * them.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Slot.Factory.Components.Bootstrapper;
using TelmeRia.Shared.Slot.Factory.Components.Bootstrapper.RegistrationBuilder;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Factory.Components
{
    public class SlotBootstrapper : IDisposable
    {
        /// <summary>
        /// This is the child scope created by RegisterComponentsModule. It is null until that call
        /// and is the only scope Dispose releases.
        /// </summary>
        private ILifetimeScope _scope;
        /// <summary>
        /// The root scope comes from the caller, and this class never disposes it.
        /// </summary>
        private readonly ILifetimeScope _rootScope;

        /// <summary>
        /// Build appends to this list in registration order and doesn't clear it first.
        /// </summary>
        private readonly List<ISlotComponent> _components = new List<ISlotComponent>();

        private readonly SlotComponentRegistrationCollection _registrationCollection = new SlotComponentRegistrationCollection();

        public SlotBootstrapper(ILifetimeScope rootScope)
        {
            _rootScope = rootScope;
        }

        /// <summary>
        /// The result is a copy, so callers can't change the stored list. Before Build it is empty.
        /// </summary>
        public ISlotComponent[] GetComponents()
        {
            return _components.ToArray();
        }

        public void RegisterComponentsModule<T>() where T : IModule, new()
        {
            // Each call starts a new child of the root scope with module T registered and assigns
            // it to _scope, replacing any earlier one.
            _scope = _rootScope.BeginLifetimeScope(x => x.RegisterModule<T>());
        }

        public void Build()
        {
            try
            {
                // The checker is resolved from the child scope, so the module or the root must
                // register IFeaturesChecker. If it doesn't, Resolve throws before any component is
                // built.
                var checker = _scope.Resolve<IFeaturesChecker>();


                foreach (var registration in _registrationCollection.Registrations)
                {
                    // A registration the checker rejects is skipped and nothing is added for it,
                    // so GetComponents won't contain that component.
                    if (registration.IsAvailableToResolve(checker))
                    {
                        ISlotComponent component;

                        // A named registration is resolved by name and type, any other by type
                        // alone. Either way its stored parameter sequence is passed to the
                        // component's constructor.
                        if (registration.IsNameRegistration)
                        {
                            component =
                                (ISlotComponent)
                                    _scope.ResolveNamed(registration.ComponentName, registration.ComponentType,
                                        registration.ComponentParameterSequence);
                        }
                        else
                        {
                            component = (ISlotComponent)_scope.Resolve(registration.ComponentType,registration.ComponentParameterSequence);
                        }
                        _components.Add(component);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public SlotComponentRegistrationBuilder BuildComponentRegistration<T>()
            where T : ISlotComponent
        {
            // The returned builder shares this bootstrapper's registration collection, so whatever
            // it records joins the same ordered list that Build walks.
            return new SlotComponentRegistrationBuilder(typeof(T), _registrationCollection, this);
        }

        public SlotBootstrapper AddComponent<T>(params object[] parameters) where T : ISlotComponent
        {
            // The component's name is passed as "" here, while AddNamedComponent passes the
            // caller's name.
            _registrationCollection.Add<T>("",parameters);

            return this;
        }

        public SlotBootstrapper AddNamedComponent<T>(string componentName, params object[] parameters) where T : ISlotComponent
        {
            _registrationCollection.Add<T>(componentName, parameters);

            return this;
        }


        public SlotBootstrapper RemoveComponent<T>()
        {
            _registrationCollection.Remove<T>("");

            return this;
        }

        public SlotBootstrapper RemoveNamedComponent<T>(string componentName)
        {
            _registrationCollection.Remove<T>(componentName);

            return this;
        }

        public SlotBootstrapper ReplaceComponent<TReplaceComponent, TComponent>(params object[] parameters)
        {
            _registrationCollection.Replace<TReplaceComponent, TComponent>("","",parameters);

            return this;
        }

        public SlotBootstrapper ReplaceNamedComponent<TReplaceComponent, TComponent>(string replaceComponentName = "",
            string componentName = "", params object[] parameters)
        {
            _registrationCollection.Replace<TReplaceComponent, TComponent>(replaceComponentName, componentName, parameters);
            return this;
        }

        public SlotBootstrapper InsertBefore<T, TBefore>(params object[] parameters)
        {
            _registrationCollection.InsertBefore<T, TBefore>("","",parameters);

            return this;
        }

        public SlotBootstrapper InsertBeforeNamed<T, TBefore>(string componentName = "", string beforeComponentName = "",
            params object[] parameters)
        {
            _registrationCollection.InsertBefore<T, TBefore>(beforeComponentName, componentName, parameters);

            return this;
        }

        public SlotBootstrapper InsertAfter<T, TAfter>(params object[] parameters)
        {
            _registrationCollection.InsertAfter<T, TAfter>("","",parameters);

            return this;
        }

        public SlotBootstrapper InsertAfterNamed<T, TAfter>(string componentName = "", string afterComponentName = "",
            params object[] parameters)
        {
            _registrationCollection.InsertAfter<T, TAfter>(componentName, afterComponentName, parameters);

            return this;
        }

        public SlotBootstrapper MoveAfter<T, TAfter>()
        {
            _registrationCollection.MoveAfter<T, TAfter>("", "");

            return this;
        }

        public SlotBootstrapper MoveAfterNamed<T, TAfter>(string componentName = "", string afterComponentName = "")
        {
            _registrationCollection.MoveAfter<T, TAfter>(componentName, afterComponentName);

            return this;
        }

        public SlotBootstrapper MoveBefore<T, TBefore>()
        {
            _registrationCollection.MoveBefore<T, TBefore>("", "");

            return this;
        }

        /// <summary>The line animation components (regular spin, bonus, scatter, free spins) go after TAfter, in their order.</summary>
        public SlotBootstrapper MoveAnimationsAfter<TAfter>()
        {
            // Each MoveAfter returns this bootstrapper, so the four moves run one after another on
            // the same collection.
            return MoveAfter<FreeSpinAnimationComponent, TAfter>()
                .MoveAfter<ScatterAnimationComponent, TAfter>()
                .MoveAfter<BonusAnimationComponent, TAfter>()
                .MoveAfter<RegularSpinAnimationComponent, TAfter>();
        }

        public SlotBootstrapper MoveBeforeNamed<T, TAfter>(string componentName = "", string beforeComponentName = "")
        {
            _registrationCollection.MoveBefore<T, TAfter>(componentName, beforeComponentName);

            return this;
        }


        public T Resolve<T>()
        {
            // This resolves from the child scope, so it is usable only after
            // RegisterComponentsModule.
            return _scope.Resolve<T>();
        }

        public void Dispose()
        {
            // The null-conditional call makes this do nothing when no module was ever registered.
            _scope?.Dispose();
        }
    }
}
