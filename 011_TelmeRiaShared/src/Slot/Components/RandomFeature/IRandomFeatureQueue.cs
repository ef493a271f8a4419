using System.Collections.Generic;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.Components.RandomFeature.Holder;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Components.RandomFeature
{
    /// <summary>
    /// The main goal of this interface is to have a sequential list of <see cref="IRandomFeatureItem"/>'s to process.
    /// </summary>
    internal interface IRandomFeatureQueue<TFeatureItem> 
        where TFeatureItem : IRandomFeatureItem
    {
        int MaxItemCount { get; }
        int ItemsStartIndex { get; }

        IReadOnlyList<IRandomFeatureHolder<TFeatureItem>> Items { get; }

        /// <summary>
        /// Initializes by the specified set.
        /// </summary>
        void Initialize(IEnumerable<IRandomFeatureHolder<TFeatureItem>> featureHolders);
        
        /// <summary>
        /// Take the element at the position.
        /// </summary>
        /// <param name="position">Position of element which will be returned.</param>
        /// <returns>It returns <see cref="IRandomFeatureHolder{TFeatureItem}"/> element at the position.</returns>
        IRandomFeatureHolder<TFeatureItem> Take(int position);
        
        /// <summary>
        /// Compress <see cref="IRandomFeatureHolder{TFeatureItem}"/> sequence. 
        /// </summary>
        /// <returns>Offset of compressed <see cref="IRandomFeatureHolder{TFeatureItem}"/> sequence.</returns>
        IList<QueuePositionMove> Compress();
        
        /// <summary>
        /// Inserts element to sequence.
        /// </summary>
        /// <remarks>
        /// Inserts element to sequence, and remove the element from specified position if sequence is already full. 
        /// </remarks>
        void Enqueue(IRandomFeatureHolder<TFeatureItem> featureHolder);
    }
}
