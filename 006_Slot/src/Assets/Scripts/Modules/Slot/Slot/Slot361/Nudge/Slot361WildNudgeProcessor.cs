/*
 * Wild variant of the shared Slot361 nudge processor, using "wild_frame_holder" as its animation
 * holder. Before any nudge, it asks the wild anticipation controller whether anticipation can run.
 * If so, it plays that controller's end-anticipation animation on the frame pulse and waits for it
 * to finish or be cancelled. It then forwards to the base processing only when the position is
 * exactly the middle position, the one position the scatter processor ignores. The end animation
 * therefore plays even when the position check returns early afterwards.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot361.Anticipation;
using TelmeRia.Slot.Slot.Slot361.IconAnimations;
using TelmeRia.Slot.Slot.Slot361.Landing;
using TelmeRia.Slot.Slot.Slot361.Model;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Machines.Resources;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot361.Nudge
{
    public class Slot361WildNudgeProcessor : Slot361BaseNudgeProcessor, ISlot361AnticipationActionProcessor
    {
        private readonly Slot361WildAnticipationController _anticipationController;
        private readonly IFramePulse _framePulse;

        public Slot361WildNudgeProcessor(
            IMultiReelEngine reelEngines,
            Slot361ReelEngineHelper reelEngineHelper,
            IResponseProvider<Slot361MaasSpinModel> responseProvider,
            Slot361NudgeController nudgeController,
            ISlotSceneProvider sceneProvider,
            Slot361JackpotsAnimController jackpotAnimController,
            ISlotUiControlFactory controlFactory,
            Slot361WildAnticipationController anticipationController,
            IFramePulse framePulse,
            ISlotFastSpinConditionProvider fastSpinConditionProvider,
            string AnimationHolder = "wild_frame_holder")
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
            _anticipationController = anticipationController;
            _framePulse = framePulse;
        }
        
        public async Task ProcessAsync(Slot361AnticipationData data, CancellationToken token)
        {
            // This step comes before the position check, so an off-middle or null position still
            // ends a running wild anticipation.
            if (_anticipationController.CanRunAnticipation())
            {
                await _framePulse.StartActionAsync(_anticipationController.EndAnticipationAnimation(), token).WithCancellation(token);
            }
            
            // A null position or any position other than the middle returns here, so only middle
            // positions are nudged by this processor.
            if (data.Position == null || !Slot361Constants.MiddlePosition.Equals(data.Position.Value))
            {
                return;
            }
            
            await base.ProcessAsync(data, token).WithCancellation(token);
        }
    }
}
