using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.SlotCommon.Slot237;
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot273.Progress
{
    /// <summary>273's wilds play their animation as they start to fill the accumulators, as 237's.</summary>
    public class Slot273IconAnimationProgress : Slot237IconAnimationProgress
    {
        public Slot273IconAnimationProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators,
            ISlot237ChestConfig accumulatorConfig, IFramePulse pulse, TelmeRia.Core.IReelEngine reelEngine)
            : base(accumulators, accumulatorConfig, pulse, reelEngine)
        {
        }
    }

    /// <summary>273's accumulator sound, as 237's: played once when the spin's wilds fill an accumulator.</summary>
    public class Slot273SoundProgress : Slot237SoundProgress
    {
        public Slot273SoundProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators,
            ISlotSceneProvider slotSceneProvider, ISlot237ChestConfig accumulatorConfig, IFramePulse pulse)
            : base(accumulators, slotSceneProvider, accumulatorConfig, pulse)
        {
        }
    }

    /// <summary>
    /// While an accumulator plays its win (beside Slot237AccumulatorWinProgress) the reels are shadowed: the slot
    /// scene's "reels_shadow" node is shown while an accumulator is in its win state and hidden otherwise. Written
    /// from the modules' progress sequence; the node's name is a guess.
    /// </summary>
    public class Slot273ReelsShadowProgress : IProgress<Slot237ProgressData>
    {
        private const string ShadowNodeId = "reels_shadow";

        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly System.Lazy<AbstractNode> _shadow;

        public Slot273ReelsShadowProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators,
            ISlotSceneProvider slotSceneProvider)
        {
            _accumulators = accumulators;
            _shadow = new System.Lazy<AbstractNode>(() => slotSceneProvider.SlotScene.FindById<AbstractNode>(ShadowNodeId));
        }

        public void SetProgress(Slot237ProgressData data)
        {
            UpdateShadow();
        }

        public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            UpdateShadow();
            return Task.CompletedTask;
        }

        private void UpdateShadow()
        {
            var shadow = _shadow.Value;
            if (shadow != null)
            {
                shadow.Visible = _accumulators.Any(a => a.IsWinState);
            }
        }
    }
}
