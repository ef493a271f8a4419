/*
 * Keeps one Guid per route string, with clearing for a single route or for the whole set.
 */
using System;

namespace TelmeRia.Shared.Maas.Request
{
    public interface IRequestGuidManager
    {
        Guid GetOrCreate(string route);

        void Clear(string route);

        void ClearAll();
    }
}
