/*
 * Keeps up to MaxItemCount feature holders in arrival order. Initialize and Enqueue append at the
 * back and drop the front holder once the list is full. Take leaves a null gap at a position, and
 * Compress closes the gaps and reports every shift it made. Items and the positions IndexOf
 * returns include the gaps until Compress runs, while IndexOf and Holders both skip null entries.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Components.RandomFeature.Holder;

namespace TelmeRia.Slot.Components.RandomFeature
{
    /// <summary>The cells of the random feature panel, front (position 0) to back; a taken cell stays empty until the queue is compressed.</summary>
    internal class RandomFeatureQueue<TFeatureItem> : IRandomFeatureQueue<TFeatureItem>
        where TFeatureItem : IRandomFeatureItem
    {
        private readonly List<IRandomFeatureHolder<TFeatureItem>> _items = new List<IRandomFeatureHolder<TFeatureItem>>();

        public RandomFeatureQueue(int maxItemCount)
        {
            MaxItemCount = maxItemCount;
        }

        public int MaxItemCount { get; }

        public int ItemsStartIndex => 0;

        public IReadOnlyList<IRandomFeatureHolder<TFeatureItem>> Items => _items;

        public void Initialize(IEnumerable<IRandomFeatureHolder<TFeatureItem>> featureHolders)
        {
            _items.Clear();
            foreach (var holder in featureHolders)
            {
                Enqueue(holder);
            }
        }

        public IRandomFeatureHolder<TFeatureItem> Take(int position)
        {
            var holder = _items[position];
            // Setting null instead of removing keeps later holders where they are, so other
            // positions stay valid until Compress.
            _items[position] = null;
            return holder;
        }

        public IList<QueuePositionMove> Compress()
        {
            var moves = new List<QueuePositionMove>();
            // target is the next free slot. Example: [A, null, B, C] moves B from 2 to 1 and C
            // from 3 to 2, then RemoveRange(3, 1) leaves a count of 3.
            var target = 0;
            for (var source = 0; source < _items.Count; source++)
            {
                if (_items[source] == null)
                {
                    continue;
                }

                if (source != target)
                {
                    _items[target] = _items[source];
                    moves.Add(new QueuePositionMove(source, target));
                }

                target++;
            }

            _items.RemoveRange(target, _items.Count - target);
            return moves;
        }

        public void Enqueue(IRandomFeatureHolder<TFeatureItem> featureHolder)
        {
            // When full, the front holder is dropped first. Null gaps left by Take count toward
            // this limit.
            if (_items.Count >= MaxItemCount)
            {
                _items.RemoveAt(0);
            }

            _items.Add(featureHolder);
        }

        /// <summary>
        /// Matches by FeatureType, not by instance, and returns the first match or -1. The index
        /// counts null gaps before Compress.
        /// </summary>
        public int IndexOf(TFeatureItem feature) =>
            _items.FindIndex(h => h != null && h.Feature.FeatureType == feature.FeatureType);

        public IList<IRandomFeatureHolder<TFeatureItem>> Holders => _items.Where(h => h != null).ToList();
    }
}
