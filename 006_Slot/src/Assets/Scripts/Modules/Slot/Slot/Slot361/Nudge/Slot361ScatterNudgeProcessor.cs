/*
 * Scatter variant of the shared Slot361 nudge processor, using "anticipators" as its animation
 * holder. It forwards anticipation data to the base processing only when a position is present and
 * is not the middle position. The wild processor handles the middle position, so between them each
 * position is claimed by one of the two.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot361.IconAnimations;
using TelmeRia.Slot.Slot.Slot361.Landing;
using TelmeRia.Slot.Slot.Slot361.Model;
using Slots.Common.Machines.Resources;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot361.Nudge
{
    public class Slot361ScatterNudgeProcessor : Slot361BaseNudgeProcessor, ISlot361AnticipationActionProcessor
    {
        public Slot361ScatterNudgeProcessor(
            IMultiReelEngine reelEngines,
            Slot361ReelEngineHelper reelEngineHelper,
            IResponseProvider<Slot361MaasSpinModel> responseProvider,
            Slot361NudgeController nudgeController,
            ISlotSceneProvider sceneProvider,
            Slot361JackpotsAnimController jackpotAnimController,
            ISlotUiControlFactory controlFactory,
            ISlotFastSpinConditionProvider fastSpinConditionProvider,
            string AnimationHolder = "anticipators")
            : base(
                reelEngines,
                reelEngineHelper,
                responseProvider,
                nudgeController,
                sceneProvider,
                jackpotAnimController,
                controlFactory,
                fastSpinConditionProvider,
                AnimationHolder)
        {
        }
        public Task ProcessAsync(Slot361AnticipationData data, CancellationToken token)
        {
            // A null position or the middle position completes at once without nudging. Only
            // off-middle positions reach the base processing.
            if (data.Position == null || Slot361Constants.MiddlePosition.Equals(data.Position.Value))
            {
                return Task.CompletedTask;
            }
            // The token is applied both inside the base call and to its returned task.
            return base.ProcessAsync(data, token).WithCancellation(token);
        }
    }
}
