/*
 * Exposes the fake reels calculator through IFakeReelsProvider, passing each GetFakeReels call
 * straight to the calculator so the strips are recomputed every time.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.FakeReels;

namespace TelmeRia.Slot.Slot.Slot283.FakeReels;

internal class Slot283FakeReelsProvider : IFakeReelsProvider
{
    private readonly Slot283FakeReelsCalculator _fakeReelsCalculator;

    public Slot283FakeReelsProvider(Slot283FakeReelsCalculator fakeReelsCalculator)
    {
        _fakeReelsCalculator = fakeReelsCalculator;
    }

    public List<List<int>> GetFakeReels()
    {
        return _fakeReelsCalculator.GetFakeReels();
    }
}
