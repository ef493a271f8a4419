/*
 * Returns one Guid through GetLast, with no route or other argument to choose it.
 */
using System;

namespace TelmeRia.Shared.Maas.Request
{
    public interface ILastRequestGuidProvider
    {
        Guid GetLast();
    }
}
