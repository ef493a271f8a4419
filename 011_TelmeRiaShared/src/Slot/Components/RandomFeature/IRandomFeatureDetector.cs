using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Components.RandomFeature
{
    /// <summary>
    /// The main goal of this interface is to detect <see cref="IRandomFeatureItem"/>'s.
    /// </summary>
    /// <typeparam name="TFeauteItem"></typeparam>
    internal interface IRandomFeatureDetector<TFeauteItem> 
        where TFeauteItem : IRandomFeatureItem
    {
        /// <summary>
        /// Detector for <see cref="IRandomFeatureItem"/>'s. This methods filters spinResult to find
        /// <see cref="IRandomFeatureItem"/>'s and return List of it, <see cref="RandomFeatureTriggerInfo{T}"/>
        /// </summary>
        IList<RandomFeatureTriggerInfo<TFeauteItem>> DetectFeatures(SpinResponse response);
    }
}
