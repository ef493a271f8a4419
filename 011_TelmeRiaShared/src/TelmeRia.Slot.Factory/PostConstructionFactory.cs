/*
 * Creates an instance, either from a supplied delegate or from a parameterless constructor, and
 * runs its PostConstruction hook (with or without a parameter) before returning it. Objects from
 * these methods therefore come back already post-constructed.
 */
using System;

namespace TelmeRia.Slot.Factory
{
    public static class PostConstructionFactory
    {
        public static T Create<T>(Func<T> factoryMethod) where T : IPostConstruction
        {
            // If the delegate returns null for a reference type, the PostConstruction call on the
            // next line throws a NullReferenceException.
            var instance = factoryMethod();
            instance.PostConstruction();
            return instance;
        }

        public static T Create<T, P>(Func<T> factoryMethod, P param) where T : IPostConstructionWithParameter<P>
        {
            var instance = factoryMethod();
            instance.PostConstruction(param);
            return instance;
        }

        public static T Create<T>() where T : IPostConstruction, new()
        {
            var instance = new T();
            instance.PostConstruction();
            return instance;
        }

        public static T Create<T, P>(P param) where T : IPostConstructionWithParameter<P>, new()
        {
            var instance = new T();
            instance.PostConstruction(param);
            return instance;
        }
    }
}
