/*
 * Ordered list of component registrations, edited by type and name before the components are
 * resolved in list order. Lookups compare the type and the name, with null treated as an empty
 * name. Any edit that needs an existing registration (Replace, InsertBefore, InsertAfter,
 * MoveBefore, MoveAfter) throws InvalidOperationException when none matches.
 */
using System;
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.Factory.Components.Bootstrapper
{
    /// <summary>
    /// The slot components to resolve, in the order they are resolved; components are added, removed, replaced,
    /// inserted and moved by type and registration name (empty: not named).
    /// </summary>
    public class SlotComponentRegistrationCollection
    {
        private readonly List<SlotComponentRegistration> _registrations = new List<SlotComponentRegistration>();

        public IEnumerable<SlotComponentRegistration> Registrations => _registrations;

        public void Add(SlotComponentRegistration registration)
        {
            _registrations.Add(registration);
        }

        /// <summary>
        /// Duplicates are not checked; lookups by position then find only the first match.
        /// </summary>
        public void Add<T>(string componentName, params object[] parameters)
        {
            Add(new SlotComponentRegistration(typeof(T), componentName, parameters));
        }

        public void Remove<T>(string componentName)
        {
            // Drops every match. If nothing matches, it does nothing and does not throw.
            _registrations.RemoveAll(registration => registration.Is(typeof(T), componentName));
        }

        public void Replace<TReplaceComponent, TComponent>(string replaceComponentName, string componentName, params object[] parameters)
        {
            var index = IndexOf(typeof(TReplaceComponent), replaceComponentName);
            // The new registration takes the old one's position, so resolve order is kept. Any
            // condition the old one had is not carried over.
            _registrations[index] = new SlotComponentRegistration(typeof(TComponent), componentName, parameters);
        }

        /// <summary>
        /// The anchor's name comes before the new component's name here, while InsertAfter takes
        /// them the other way round.
        /// </summary>
        public void InsertBefore<T, TBefore>(string beforeComponentName, string componentName, params object[] parameters)
        {
            var index = IndexOf(typeof(TBefore), beforeComponentName);
            _registrations.Insert(index, new SlotComponentRegistration(typeof(T), componentName, parameters));
        }

        public void InsertAfter<T, TAfter>(string componentName, string afterComponentName, params object[] parameters)
        {
            var index = IndexOf(typeof(TAfter), afterComponentName);
            _registrations.Insert(index + 1, new SlotComponentRegistration(typeof(T), componentName, parameters));
        }

        public void MoveAfter<T, TAfter>(string componentName, string afterComponentName)
        {
            // The list is shortened before the anchor is searched for. For example, with [A,B,C],
            // MoveAfter<A,C> takes A to leave [B,C], finds C at 1 and inserts at 2, giving
            // [B,C,A].
            var registration = Take(typeof(T), componentName);
            _registrations.Insert(IndexOf(typeof(TAfter), afterComponentName) + 1, registration);
        }

        public void MoveBefore<T, TBefore>(string componentName, string beforeComponentName)
        {
            var registration = Take(typeof(T), componentName);
            _registrations.Insert(IndexOf(typeof(TBefore), beforeComponentName), registration);
        }

        private SlotComponentRegistration Take(Type componentType, string componentName)
        {
            var index = IndexOf(componentType, componentName);
            var registration = _registrations[index];
            _registrations.RemoveAt(index);
            return registration;
        }

        private int IndexOf(Type componentType, string componentName)
        {
            // Returns the first registration that matches, searching from the front.
            var index = _registrations.FindIndex(registration => registration.Is(componentType, componentName));
            if (index < 0)
                throw new InvalidOperationException($"Slot component {componentType.Name} '{componentName}' is not registered");
            return index;
        }
    }
}
