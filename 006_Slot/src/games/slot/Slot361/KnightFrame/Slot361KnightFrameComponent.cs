/*
 * Owns the knight frame UI control. InitializeAsync creates it, places it at the middle icon
 * position of reel engine 7, and adds it under the wild_frame_holder node. The play methods
 * forward to the control and pass the IsFreeSpins condition's result, read at call or run time.
 * When fast spin is enabled, all four animation methods finish at once without animating. The win
 * and mode-change animations run through the frame pulse and absorb cancellation. The landing and
 * throw methods return the control's task directly, so cancellation from that task reaches the
 * caller. Every method except Dispose expects InitializeAsync to have finished first.
 */
using System;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components;
using Monosyne.Scene.V3;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Monosyne.Ext;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources.Slot;
using Monosyne.Components;
using Monosyne.Scene.AI;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Core.Actions;

namespace TelmeRia.Slot.Slot.Slot361.KnightFrame
{
    public class Slot361KnightFrameComponent : SlotComponent
    {
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;
        private readonly IFramePulse _framePulse;
        /// <summary>
        /// Resolved on first Value access; a missing node means the frame is never attached.
        /// </summary>
        private readonly Lazy<ContainerNode?> _knightHolder;
        private readonly Lazy<ContainerNode?> _slotGutter;
        private Slot361KnightFrameUiControl? _knightFrame;
        private readonly ICondition _isFsCondition;
        private readonly ICondition _isFsEndCondition;
        private readonly IMultiReelEngine _multiReelEngine;
        private const string HolderId = "wild_frame_holder";

        public Slot361KnightFrameComponent(ISlotSceneProvider sceneProvider, ISlotUiControlFactory slotUiControlFactory, IFramePulse framePulse, IConditionProvider conditionProvider, IMultiReelEngine multiReelEngine, ISlotFastSpinConditionProvider fastSpinConditionProvider)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _framePulse = framePulse;
            _multiReelEngine = multiReelEngine;
            _fastSpinConditionProvider = fastSpinConditionProvider;
            _knightHolder = new Lazy<ContainerNode?>(() => sceneProvider.SlotScene.FindById<ContainerNode>(HolderId));

            // The condition is fetched once, but IsSatisfied is queried on every play call so it
            // reflects the current mode.
            _isFsCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);

            _knightFrame = await _slotUiControlFactory.CreateAndInitializeAsync<Slot361KnightFrameUiControl>(token)
                .WithCancellation(token);

            // A null frame from the factory is surfaced as cancellation rather than leaving the
            // component half set up.
            if (_knightFrame == null)
                throw new OperationCanceledException();

            // Index 7 requires at least eight reel engines. The frame is placed at that engine's
            // icon position for the MiddlePosition X and Y constants.
            _knightFrame.TransformModel.Position =
                _multiReelEngine.ReelEngines[7].GetIconPositionOnReels(Slot361Constants.MiddlePosition.X, Slot361Constants
                .MiddlePosition
                .Y);
           
            _knightHolder.Value?.AddChild(_knightFrame);
        }

        public AbstractIntervalAction SetDefaultState()
        {
            // The reset is deferred into an interval action so it happens when a sequence runs it,
            // not when this method is called.
            return new FuncIntervalAction(() => { _knightFrame.SetDefaultFrameState(); }, true);
        }

        public async Task PlayWinAnimationAsync(CancellationToken token)
        {
            if (!_fastSpinConditionProvider.IsFastSpinEnabled())
            {
                // Cancellation of the pulse action is caught here, so awaiting callers see a
                // normal completion.
                try
                {
                    // LazyTaskAction creates the control's task only when the series starts it, so
                    // the IsFreeSpins check runs at that moment rather than when this method is
                    // called.
                    await _framePulse.StartActionSafeAsync(new SeriesAction(
                        new LazyTaskAction(t =>
                            _knightFrame.PlayWinAnimAsync(_isFsCondition.IsSatisfied(), token), token)), token).WithCancellation(token);
                }
                catch (OperationCanceledException) { }
            }
        }

        public Task PlayLandingAnimationAsync(CancellationToken token)
        {
            if (!_fastSpinConditionProvider.IsFastSpinEnabled())
            {
                return _knightFrame.PlayLandingAnimAsync(_isFsCondition.IsSatisfied(), token);
            }
            return Task.CompletedTask;
        }

        public async Task ChangeGameModeAsync(bool isFreeSpins, CancellationToken token)
        {
            if (!_fastSpinConditionProvider.IsFastSpinEnabled())
            {
                try
                {
                    // The mode comes from the isFreeSpins argument, not from the IsFreeSpins
                    // condition, so callers can switch the idle animation ahead of the condition
                    // changing.
                    await _framePulse.StartActionSafeAsync(_knightFrame.GetPlayIdleAnim(isFreeSpins), token).WithCancellation(token);
                }
                catch (OperationCanceledException) { }
            }
        }

        public Task PlayThrowAnimationAsync(CancellationToken token)
        {
            if (!_fastSpinConditionProvider.IsFastSpinEnabled())
            {
                return _knightFrame.PlayThrowingAnimAsync(_isFsCondition.IsSatisfied(), token);
            }
            return Task.CompletedTask;
        }

        public override void Dispose()
        {
            // Disposes every child of the holder node, not only this frame, and then the frame
            // reference itself.
            _knightHolder.Value?.Children?.DisposeAll();
            _knightFrame?.Dispose();
            base.Dispose();
        }
    }
}
