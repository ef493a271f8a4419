/*
 * Picks fake reel symbols for a grid size: it takes the first configured variant whose ReelSize
 * equals the given size, starts at a random position in its reel list, and reads itemsCount
 * entries in order, wrapping from the end back to the start.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Components.LockItLink.Config;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot190
{
    public class Slot190FakeReelSelector
    {
        private readonly IList<RectFakeReelItem> _fakeReelsVariants;
        private readonly System.Random _random = new System.Random();
        
        public Slot190FakeReelSelector(IList<RectFakeReelItem> fakeReels)
        {
            _fakeReelsVariants = fakeReels;
        }
        
        public IList<int> SelectFakeReels(Size size, int itemsCount)
        {
            // First throws when no variant matches the size.
            var fakeReels = _fakeReelsVariants.First(i => i.ReelSize.Equals(size)).Reels;
            var randomIndex = _random.Next(0, fakeReels.Count);

            var i = 0;
            var index = randomIndex;
            var result = new List<int>();
            
            for (; i < itemsCount; i++)
            {
                result.Add(fakeReels[index]);

                // Wrapping example with 4 entries, a start of 3 and 3 items: indexes 3, 0 and 1.
                if (index == fakeReels.Count - 1)
                {
                    index = 0;
                }
                else
                {
                    index++;
                }
            }
            
            return result;
        }
    }
}
