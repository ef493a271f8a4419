/*
 * Plays the accumulator sound once when any accumulator has at least one wild on the visible
 * reels. The sound node is found lazily in the sound scene, under the holder named in the chest
 * config. When no accumulator has a wild, nothing plays.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.SlotCommon.Slot237;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot237.Progress
{
    public class Slot237SoundProgress : IProgress<Slot237ProgressData>
    {
        private readonly IFramePulse _pulse;
        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly System.Lazy<SoundPlayerNode> _sound;

        public Slot237SoundProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators,
            ISlotSceneProvider slotSceneProvider, ISlot237ChestConfig accumulatorConfig, IFramePulse pulse)
        {
            _accumulators = accumulators;
            _pulse = pulse;
            // The sound scene lookup runs on first use and is then cached, so the holder must
            // exist by the first play.
            _sound = new System.Lazy<SoundPlayerNode>(() =>
            {
                var holder = slotSceneProvider.SoundScene.FindById<AbstractNode>(accumulatorConfig.SoundHolderName);
                return UtilsV3.GetSound(holder);
            });
        }
        /// <summary>
        /// Empty; the sound plays only through SetProgressAsync.
        /// </summary>
        public void SetProgress(Slot237ProgressData data)
        {
        }

        public async Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            foreach (var accumulator in _accumulators)
            {
                var wilds = data.ViewReels.Find(accumulator.WildId);
                // The first accumulator that has any wild triggers the sound.
                if (wilds.Any())
                {
                    await _pulse.StartActionAsync(_sound.Value.GetPlaySoundAnimation(), token);
                    // Returning here means several accumulators with wilds still produce only one
                    // sound.
                    return;
                }
            }
        }
    }
}
