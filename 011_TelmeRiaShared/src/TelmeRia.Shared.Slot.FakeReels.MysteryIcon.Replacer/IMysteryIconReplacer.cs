/*
 * A mystery icon step over fake reels passed as nested int lists; it returns nothing.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.FakeReels.MysteryIcon.Replacer
{
    public interface IMysteryIconReplacer
    {
        void Update(List<List<int>> fakeReels);
    }
}
