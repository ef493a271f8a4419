/*
 * Panel view that animates a progress ball from a winning icon to the open-map button. The fly
 * action first places the ball at the icon's reel position plus the computed offset of a
 * configured watermark node, then posts "show" to the ball's state machine. Next it posts "fly"
 * while moving the ball to the button over FlyAnimationDuration milliseconds with linear
 * interpolation, and finally posts "default". Timer initialization is overridden with an empty
 * body.
 */
using TelmeRia.Core.Actions;
using TelmeRia.Shared.Slot.Components.PuzzleFeature;
using TelmeRia.Shared.Slot.Components.PuzzleFeature.Panel;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.SlotCommon.Slot282.Puzzle;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using System;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot282.Puzzle
{
    internal class Slot282PuzzleProgressPanelView : PuzzleProgressPanelView
    {
        private readonly Lazy<AbstractNode> _puzzleOffsetNodeLazy;
        private readonly IStageHolder _stageHolder;
        private readonly Slot282PuzzleConfig _puzzleConfig;

        public Slot282PuzzleProgressPanelView(IStageHolder stageHolder, ISlotSceneProvider slotSceneProvider,
            Slot282PuzzleConfig puzzleConfig)
        {
            _stageHolder = stageHolder;
            _puzzleConfig = puzzleConfig;
            // The watermark node is looked up in the slot scene on first use rather than at
            // construction, then reused.
            _puzzleOffsetNodeLazy = new Lazy<AbstractNode>(() => slotSceneProvider.SlotScene.FindById<AbstractNode>(_puzzleConfig.WatermarkOffsetNodeName));
        }

        protected override AbstractIntervalAction GetFlyBallAction(IconIndex icon, ControlNode progressBall)
        {
            // The token is captured when the action is built, so the async steps follow the stage
            // that was current then.
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            return new SeriesAction(new FuncIntervalAction(() =>
                {
                    progressBall.TransformModel.Position = ReelEngine.GetIconPositionOnReels(icon) + GetWatermarkOffset();
                }),
                new LazyTaskAction((actionToken) => progressBall.PostStateMachineEventAsync("show", actionToken), token),
                new ParallelInterval(new LazyTaskAction((actionToken) => progressBall.PostStateMachineEventAsync("fly", actionToken), token),
                    new MoveToObject(progressBall, OpenMapButton) { DurationInMilliseconds = _puzzleConfig.FlyAnimationDuration }
                        .WithInterpolateFunction(Vector2D.LinearInterpolation)),
                new FuncIntervalAction(() => progressBall.PostStateMachineEvent("default")));
        }

        private Vector2D GetWatermarkOffset()
        {
            // Uses the node's calculated transform position; for example, a node at (10, -20)
            // shifts every ball's start by that amount.
            var offset = _puzzleOffsetNodeLazy.Value.CalculateTransformModel();
            return new Vector2D(offset.PositionX, offset.PositionY);
        }

        protected override void InitializeTimer(PuzzleProgressFeatureTimer timerManager)
        {
        }
    }
}
