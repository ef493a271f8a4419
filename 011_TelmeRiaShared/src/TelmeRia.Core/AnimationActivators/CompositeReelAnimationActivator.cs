/*
 * Sends each activator call to a list of wrapped activators in list order, so they start, stop and
 * deinitialize together. Engine reads from the first wrapped activator and writes to all of them,
 * and the duration is the largest of theirs, or 0 when the list is empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Core.AnimationActivators
{
    /// <summary>
    /// Several activators played as one (an anticipation's video and its frame, say): each call goes to every wrapped
    /// activator; the animation lasts as long as the longest of them.
    /// </summary>
    public class CompositeReelAnimationActivator : IReelAnimationActivator
    {
        public CompositeReelAnimationActivator(List<IReelAnimationActivator> activators)
        {
            // A null list becomes an empty list; WrapedActivators exposes this same list, so
            // activators can be added to it later.
            WrapedActivators = activators ?? new List<IReelAnimationActivator>();
        }

        public List<IReelAnimationActivator> WrapedActivators { get; }

        /// <summary>The reel engine of every wrapped activator.</summary>
        public ReelEngine Engine
        {
            // Returns the first wrapped activator's engine, or null when there are none; it
            // matches the others only if the engine was set through this property.
            get => WrapedActivators.Select(a => a.Engine).FirstOrDefault();
            set
            {
                foreach (var activator in WrapedActivators)
                {
                    activator.Engine = value;
                }
            }
        }

        public void Start(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            foreach (var activator in WrapedActivators)
            {
                activator.Start(reelNumber, iconPosition, iconIndex, animationNumber);
            }
        }

        public void Stop(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            foreach (var activator in WrapedActivators)
            {
                activator.Stop(reelNumber, iconPosition, iconIndex, animationNumber);
            }
        }

        public float AnimationDuration(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            // Example: durations of 800, 1200 and 0 give 1200, so the caller waits for the longest
            // part. DefaultIfEmpty keeps Max from throwing on an empty list.
            return WrapedActivators.Select(a => a.AnimationDuration(reelNumber, iconPosition, iconIndex, animationNumber))
                .DefaultIfEmpty(0).Max();
        }

        public void Deinitialize()
        {
            // Each activator cleans up its own nodes: a wild activator hides its wilds, while an
            // advanced one removes them from their parents.
            foreach (var activator in WrapedActivators)
            {
                activator.Deinitialize();
            }
        }
    }
}
