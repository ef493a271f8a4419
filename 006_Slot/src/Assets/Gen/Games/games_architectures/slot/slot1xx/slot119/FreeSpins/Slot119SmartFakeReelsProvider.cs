/*
 * Passes wild reel settings to the Slot119 icon enumerators that feed the fake reels, for every
 * enumerator after index 0.
 */
using System.Collections.Generic;
using ReelsEngine;
using Slots.Common.Utils;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot119.FreeSpins
{
    public class Slot119SmartFakeReelsProvider
    {
        private readonly List<Slot119IconEnumerator> _iconEnumerators = new List<Slot119IconEnumerator>();

        public Slot119SmartFakeReelsProvider(IList<IIconEnumerator> multiIconEnumerators)
        {
            // The as cast stores null for any enumerator that is not a Slot119IconEnumerator,
            // which keeps indexes aligned with the input list.
            multiIconEnumerators.ForEach(x => _iconEnumerators.Add(x as Slot119IconEnumerator));
        }

        public virtual void InitSmartFakeReels(SpinResponse current)
        {
            // The wild reel count for the response comes from Slot119Helper.
            EnableWildReels(Slot119Helper.GetWildReelsCount(current));
        }

        public void EnableWildReels(int count)
        {
            for (int i = 1; i < _iconEnumerators.Count; i++)
            {
                _iconEnumerators[i].EnableWildReels(count);
            }
        }

        public void DisableAllWildReels()
        {
            for (int i = 1; i < _iconEnumerators.Count; i++)
            {
                _iconEnumerators[i].DisableAllWildReels();
            }
        }
    }
}
