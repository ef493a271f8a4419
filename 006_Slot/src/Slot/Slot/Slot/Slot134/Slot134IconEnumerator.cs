/*
 * Icon enumerator that swaps any id listed in ServerFakeIcons for a random low icon before passing
 * reels or win tapes to the default enumerator.
 */
using ReelsEngine;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot134
{
    public class Slot134IconEnumerator : DefaultIconEnumerator
    {
        public Slot134IconEnumerator(int reelCount, int lineCount) : 
            base(reelCount, lineCount) { }

        public override void SetInitialReels(List<List<int>> initialReels)
        {
            foreach (var reel in initialReels)
			{
                // The caller's reel lists are edited in place, so the same lists passed to the
                // base already hold the replacements.
                ReplaceIcons(reel);
            }
             
            base.SetInitialReels(initialReels);
        }

        public override void SetWinTapes(int reel, IEnumerable<int> tapes)
        {
            // The tapes are copied to an array so ReplaceIcons can write into them without
            // touching the caller's sequence.
            var tapesArray = tapes.ToArray();
            ReplaceIcons(tapesArray);

            base.SetWinTapes(reel, tapesArray);
        }

        private void ReplaceIcons(IList<int> icons)
        {
            for (var i = 0; i < icons.Count; i++)
            {
                var original = icons[i];
                if (Slot134Constants.ServerFakeIcons.Contains(original))
                {
                    icons[i] = RandomIconHelper.GetRandomIconByAmount(Slot134Constants.StartLowIconId, Slot134Constants.LowIconsCount);
                }
            }
        }
    }
}
