/*
 * Hands out the reel engine at index 0 of a multi-reel engine, looking it up on first request
 * instead of at construction and reusing it afterwards.
 */
using System;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot408.Providers;

public class Slot408EngineProvider : ISlot408EngineProvider
{
    private const int ReelEngineIndex = 0;
    private readonly Lazy<ReelEngine> _reelEngine;

    public Slot408EngineProvider(IMultiReelEngine multiReelEngine)
    {
        _reelEngine = new Lazy<ReelEngine>(() => multiReelEngine.ReelEngines[ReelEngineIndex]);
    }

    public IReelEngine GetEngine()
    {
        return _reelEngine.Value;
    }
}
