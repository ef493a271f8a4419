/*
 * Keeps converters in a map keyed by the exact pair of source and result types. ResponseConverter
 * looks up that map on every conversion, so a pair's provider must be registered before the first
 * Convert of that pair.
 */
using System;
using System.Collections.Generic;

namespace TelmeRia.Core.ReelNetAPI
{
    /// <summary>Holds one converter (provider) per pair of source and result model.</summary>
    public interface IProviderFactory
    {
        void Register<TSource, TResult>(IProvider<TSource, TResult> provider);
        IProvider<TSource, TResult> GetProvider<TSource, TResult>();
        void Clear();
    }

    public class ProviderFactory : IProviderFactory
    {
        private readonly Dictionary<Tuple<Type, Type>, object> _providers = new Dictionary<Tuple<Type, Type>, object>();

        public void Register<TSource, TResult>(IProvider<TSource, TResult> provider)
        {
            // Registering the same pair again replaces the earlier provider.
            _providers[Tuple.Create(typeof(TSource), typeof(TResult))] = provider;
        }

        public IProvider<TSource, TResult> GetProvider<TSource, TResult>()
        {
            // Only an exact type match is found: a provider registered for a base source type is
            // not found for a derived one. The cast holds because the entry was stored under this
            // same type pair.
            if (_providers.TryGetValue(Tuple.Create(typeof(TSource), typeof(TResult)), out var provider))
                return (IProvider<TSource, TResult>) provider;
            throw new KeyNotFoundException($"No provider from {typeof(TSource).Name} to {typeof(TResult).Name}");
        }

        public void Clear() => _providers.Clear();
    }

    /// <summary>Converts server answers into the slot's models through the registered providers.</summary>
    public class ResponseConverter
    {
        private readonly IProviderFactory _providerFactory;

        public ResponseConverter(IProviderFactory providerFactory)
        {
            _providerFactory = providerFactory;
        }

        /// <summary>
        /// A null source returns default without any lookup, so it never throws for an unregistered
        /// pair.
        /// </summary>
        public TResult Convert<TSource, TResult>(TSource source) =>
            source == null ? default(TResult) : _providerFactory.GetProvider<TSource, TResult>().ConvertObject(source);
    }
}
