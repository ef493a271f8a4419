/*
 * Extends the fake reels provider with fake reels per index as nested integer lists.
 */
using System.Collections.Generic;

using TelmeRia.Shared.Slot.FakeReels;

namespace TelmeRia.Slot.Slot.Slot355.Features.FakeReels
{
    public interface IMultiEngineFakeReelsProvider : IFakeReelsProvider
    {
        List<List<int>> GetFakeReels(int index);
    }
}
