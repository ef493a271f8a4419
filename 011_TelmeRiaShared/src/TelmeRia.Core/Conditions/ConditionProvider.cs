/*
 * Keeps conditions of any shape as objects in one dictionary keyed by name. It returns them cast
 * to whatever type the caller asks for. Registrars passed to the constructor fill the dictionary
 * in the order the sequence gives them. A later registration under a name replaces the earlier
 * one.
 */
using System;
using System.Collections.Generic;

namespace TelmeRia.Core.Conditions
{
    /// <summary>
    /// Holds the conditions by name; every registrar given registers its conditions at creation.
    /// </summary>
    public class ConditionProvider : IConditionProvider
    {
        private readonly Dictionary<string, object> _conditions = new Dictionary<string, object>();

        public ConditionProvider() { }

        public ConditionProvider(IEnumerable<IConditionRegistrar> registrars)
        {
            foreach (var registrar in registrars) registrar.RegisterConditions(this);
        }

        public void RegisterCondition(string key, object condition)
        {
            // A null condition is refused with ArgumentNullException, whose message is the key.
            _conditions[key] = condition ?? throw new ArgumentNullException(nameof(condition), key);
        }

        public T GetCondition<T>(string key)
        {
            if (!_conditions.TryGetValue(key, out var condition))
                throw new KeyNotFoundException("Condition is not registered: " + key);
            // The cast throws InvalidCastException when the stored object is not a T. For example,
            // asking for an ICondition under a name registered with an ICondition<T1, T2> fails
            // here.
            return (T) condition;
        }

        public ICondition GetCondition(string key) => GetCondition<ICondition>(key);

        public ICondition<T> GetGenericCondition<T>(string key) => GetCondition<ICondition<T>>(key);
    }
}
