/*
 * Groups the parameters of a minimal slot game: line and reel counts, long icon descriptions, and
 * the resource and scene loader naming conventions.
 */
using System.Collections.Generic;
using TelmeRia.Slot;
using ReelsEngine;

namespace TelmeRia.Shared.Slot.MinimalSlotGame.Contracts
{
    public interface IMinimalSlotParams
    {
        /// <summary>
        /// Every property has a setter, so any holder of this interface can change values that
        /// other consumers read.
        /// </summary>
        int LineCount { get; set; }
        int ReelCount { get; set; }
        List<IconDescr> LongIcons { get; set; }
        IResourceNameConvention ResourceConvention { get; set; }
        ISceneLoaderNameConvention SceneLoaderNameConvention { get; set; }
    }
}
