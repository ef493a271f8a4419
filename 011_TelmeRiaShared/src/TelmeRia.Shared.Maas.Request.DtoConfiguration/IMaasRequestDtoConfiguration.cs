/*
 * Exposes a read-only, string-keyed set of factories, each producing an untyped object when
 * called.
 */
using System;
using System.Collections.Generic;

namespace TelmeRia.Shared.Maas.Request.DtoConfiguration
{
    public interface IMaasRequestDtoConfiguration
    {
        IReadOnlyDictionary<string, Func<object>> RequestDtoRoutes { get; }
    }
}
