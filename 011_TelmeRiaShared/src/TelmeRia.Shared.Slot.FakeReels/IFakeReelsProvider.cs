/*
 * Returns fake reels as nested int lists.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.FakeReels
{
    public interface IFakeReelsProvider
    {
        List<List<int>> GetFakeReels();
    }
}
