/*
 * Default chest configuration for the shared Slot237 chest logic. It covers three chest
 * progressives, the wild icon ids and their substitute ids, and a mapping from each base wild id
 * to itself and one other id. It also holds the delays, fly duration and scale used when a wild
 * flies and is substituted.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon.Slot237;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot286.Progressive
{
    public class Slot286ProgressiveConfig : ISlot237ChestConfig
    {

        public virtual IList<int> ChestProgressiveIds { get; set; } = new List<int>() { 0, 1, 2 };
        public virtual IList<int> ChestWildIds { get; set; } = new List<int>() { 15, 16, 17, 42, 43, 44 };

        /// <summary>
        /// Each key lists itself first. For example, 15 maps to 15 and 42.
        /// </summary>
        public virtual IDictionary<int, IList<int>> MappingIconIds { get; set; }
            = new Dictionary<int, IList<int>>()
            {
                { 15, new List<int>() { 15, 42 } },
                { 16, new List<int>() { 16, 43 } },
                { 17, new List<int>() { 17, 44 } }
            };

        public virtual IList<int> ChestWildSubstituteIds { get; set; } = new List<int>() { 15, 16, 17, 42, 43, 44 };
        public int DelayBeforeFly { get; set; } = 205;
        public int DelayBeforeSubstitute { get; set; } = 200;
        public int FlyDuration { get; set; } = 400;
        /// <summary>
        /// Empty by default.
        /// </summary>
        public string IconAnimationName { get; set; } = string.Empty;
        public float ScaleWild { get; set; } = 0.6f;
        public string SoundHolderName { get; set; } = "wild_sound";
    }
}
