/*
 * Builds the star-and-flame effect shown for one winning line. When the initial game state exits,
 * it finds the flame, the final target node and the lines holder in the game scene, and it adds
 * one star-splash node per reel under the holder. Every spin request sends "anim" to all stars.
 * CreateLineAnimation returns a parallel action. One branch places the stars along the line, moves
 * the flame from star to star across every reel and on to the final position, then resets the
 * flame. The other branch fires each winning star 200 ms apart. Load and SlotStarted must both
 * have run before CreateLineAnimation, because they fill the nodes and the factory it uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot74.Animation.Action;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Graphics;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot74.Animation {
    public class Slot74LineAnimationComponent : SlotComponent {
        private const string LinesFlameNodeName = "lines_flame";
        private const string StarSplashScenePath = "slot/starsplash.object";
        private const string FinalFlyingPositionNodeName = "final_flying_position";
        /// <summary>
        /// Milliseconds for each flame hop, whether star to star or the last hop to the final
        /// position. For example, with five reels the path is six hops, and 6 × 200 = 1200 ms, the
        /// value GetLineActionDuration returns.
        /// </summary>
        private const int LinesFlameDuration = 200;

        private readonly IReelEngine _reelEngine;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private IResourceFactory _resourceFactory;

        /// <summary>
        /// One star node per reel, indexed by reel number. LoadStarSplash fills it and Unload
        /// clears it, so reel numbers and list indexes must stay in step.
        /// </summary>
        private List<ControlNode> _starSplash;
        private ContainerNode _linesHolder;
        private ControlNode _linesFlame;
        private AbstractNode _finalFlyingPosition;


        public Slot74LineAnimationComponent(IReelEngine reelEngine,
            ISlotSceneProvider slotSceneProvider, IGameStateMachine<SpinResponse> stateMachine) {
            _reelEngine = reelEngine;
            _slotSceneProvider = slotSceneProvider;
            _stateMachine = stateMachine;
            _starSplash = new List<ControlNode>();
        }

        /// <summary>
        /// Stores the factory that LoadStarSplash needs, so Load has to run before the initial game
        /// state exits.
        /// </summary>
        public override void Load(LoadContext context) {
            base.Load(context);
            _resourceFactory = context.ResourceFactory;
        }

        /// <summary>
        /// Scene lookup waits until the initial game state has exited, when the game scene can be
        /// searched. The star reset is tied to entering the make-request state, which happens on
        /// every spin.
        /// </summary>
        public override void Subscribe() {
            base.Subscribe();
            _stateMachine.GetInitGame().Exited += SlotStarted;
            _stateMachine.GetMakeRequest().Entering += OnSpin;
        }

        public override void Unsubscribe() {
            _stateMachine.GetMakeRequest().Entering -= OnSpin;
            _stateMachine.GetInitGame().Exited -= SlotStarted;
            base.Unsubscribe();
        }

        /// <summary>
        /// Clearing the list lets a later SlotStarted start from an empty list instead of adding a
        /// second set of stars after the first.
        /// </summary>
        public override void Unload(LoadContext context) {
            _starSplash.Clear();
            base.Unload(context);
        }

        /// <summary>
        /// Runs on entering the make-request state, so at the start of each spin every star gets
        /// the "anim" event before any line animation is built.
        /// </summary>
        private void OnSpin() {
            foreach (var starSplash in _starSplash) {
                starSplash.PostStateMachineEventAsync("anim");
            }
        }

        private void SlotStarted() {
            _linesFlame = _slotSceneProvider.GameScene.FindById<ControlNode>(LinesFlameNodeName);
            _finalFlyingPosition =
                _slotSceneProvider.GameScene.FindById<AbstractNode>(FinalFlyingPositionNodeName);
            // The holder's id comes from the shared resource convention, not from a constant here.
            // Stars are added as its children, so their positions are in the holder's local space.
            _linesHolder = _slotSceneProvider.GameScene.FindById<ContainerNode>(MachineEnvironment.SlotParams.ResourceConvention
                .LinesHolderName);
            LoadStarSplash();
        }

        private void LoadStarSplash() {
            // Loads a separate copy of the star scene for each reel, so each reel's star can be
            // positioned and triggered on its own.
            for (var i = 0; i < _reelEngine.ReelConfig.ReelCount; i++) {
                var resource = _resourceFactory.Load<AbstractNode>(StarSplashScenePath) as ControlNode;
                _linesHolder.AddChild(resource);
                _starSplash.Add(resource);
            }
        }

        /// <summary>
        /// Fixed at 1200 ms and independent of the reel count or the number of winning icons.
        /// </summary>
        public static float GetLineActionDuration() {
            return 1200f;
        }

        /// <summary>
        /// Expects winIcons to be non-empty, because winIcons[0] decides the direction. If the
        /// first winning icon is on reel 0, the flame runs from reel 0 to the last reel; otherwise
        /// it runs from the last reel back to reel 0.
        /// </summary>
        public AbstractIntervalAction CreateLineAnimation(List<IconIndex> winIcons, ColoringLine winLine) {
            var actions = new List<AbstractIntervalAction>();
            // This step runs when the sequence starts, not when it is built, so star placement and
            // line geometry are read at play time.
            actions.Add(new FuncIntervalAction(() => {
                SetStarsPositions(winIcons);

                var points = GetPolylinePoints(winLine);
                // Line points are in the holder's local space. They are converted to world space
                // and then into each node's parent space, so nodes under different parents line up
                // on the same spot.
                var first = _linesHolder.CalculateLocalToWorld(points.FirstOrDefault());
                var last = _linesHolder.CalculateLocalToWorld(points.LastOrDefault());

                // The flame starts at the line end where the win begins, and the final position is
                // set to the opposite end.
                if (winIcons[0].Reel == 0) {
                    _linesFlame.TransformModel.Position = _linesFlame.Parent.CalculateWorldToLocal(first);
                    _finalFlyingPosition.TransformModel.Position = _finalFlyingPosition.Parent.CalculateWorldToLocal(last);
                }
                else {
                    _linesFlame.TransformModel.Position = _linesFlame.Parent.CalculateWorldToLocal(last);
                    _finalFlyingPosition.TransformModel.Position = _finalFlyingPosition.Parent.CalculateWorldToLocal(first);
                }

                // Reels with no winning icon still need a star on the line, because the flame hops
                // through every reel's star. Each such star is placed on the row the line crosses
                // in that reel's column.
                for (var i = 0; i < _reelEngine.ReelConfig.ReelCount; i++) {
                    if (!winIcons.Exists(icon => icon.Reel == i)) {
                        var index = GetNearestPosition(points, i);
                        SetStarPosition(i, index);
                    }
                }

                _linesFlame.PostStateMachineEventAsync("anim");
            }, false));

            // Hop order matches the direction chosen in the first step: ascending reel indexes
            // when the win starts on reel 0, descending otherwise.
            if (winIcons[0].Reel == 0) {
                for (var i = 0; i < _reelEngine.ReelConfig.ReelCount; i++) {
                    actions.Add(new MoveToObject(_linesFlame, _starSplash[i])
                        { DurationInMilliseconds = LinesFlameDuration }.WithInterpolateFunction(
                        Vector2D.LinearInterpolationDelegate));
                }
            }
            else {
                for (var i = _reelEngine.ReelConfig.ReelCount - 1; i >= 0; i--) {
                    actions.Add(new MoveToObject(_linesFlame, _starSplash[i])
                        { DurationInMilliseconds = LinesFlameDuration }.WithInterpolateFunction(
                        Vector2D.LinearInterpolationDelegate));
                }
            }

            var moveToParentAction = new MoveToObject(_linesFlame, _finalFlyingPosition)
                    { DurationInMilliseconds = LinesFlameDuration }
                .WithInterpolateFunction(Vector2D.LinearInterpolationDelegate);
            // Once the flame reaches the final position, it is sent back to its "default" state,
            // ending this line's flame effect.
            moveToParentAction.Done += () => { _linesFlame.PostStateMachineEventAsync("default"); };
            actions.Add(moveToParentAction);
            var actionsInterval = new SequenceInterval(actions);

            // The explosions run alongside the flame sequence, so the star bursts overlap the
            // flame's movement.
            var explosions = MakeExplosionsAction(winIcons);

            return new ParallelInterval(actionsInterval, explosions);
        }

        /// <summary>
        /// Places the winning stars, waits 200 ms, then triggers each winning star in list order
        /// with a 200 ms gap after each one. For example, three winning icons take 200 + 3 × 200 =
        /// 800 ms.
        /// </summary>
        private AbstractIntervalAction MakeExplosionsAction(List<IconIndex> winIcons) {
            var explosions = new List<AbstractIntervalAction>();
            explosions.Add(new FuncIntervalAction(() => { SetStarsPositions(winIcons); }, false));
            explosions.Add(ActionPlans.Delay(200));
            foreach (var icon in winIcons) {
                // A foreach variable is fresh on each pass in C#, so each closure triggers the
                // star of its own icon.
                explosions.Add(new FuncIntervalAction(() => { SetStarState(icon.Reel, "play"); }, false));
                explosions.Add(ActionPlans.Delay(200));
            }

            return new SequenceInterval(explosions);
        }

        private void SetStarsPositions(List<IconIndex> winIcons) {
            foreach (var icon in winIcons) {
                SetStarPosition(icon.Reel, icon.Line);
            }
        }

        private void SetStarPosition(int reel, int line) {
            if (reel >= _starSplash.Count) {
                return;
            }

            _starSplash[reel].TransformModel.Position = new Vector2D(
                _reelEngine.ReelConfig.SymbolSize.X * reel + _reelEngine.ReelConfig.SymbolSize.X * 0.5f,
                _reelEngine.ReelConfig.SymbolSize.Y * line + _reelEngine.ReelConfig.SymbolSize.Y * 0.5f);
        }

        private void SetStarState(int reel, string state) {
            if (reel >= _starSplash.Count) {
                return;
            }

            _starSplash[reel].PostStateMachineEvent(state);
        }

        /// <summary>
        /// Walks consecutive vertex pairs. When two neighbours lie within twice the line width on
        /// both axes, it records their midpoint and skips the second vertex; pairs further apart
        /// add nothing. For example, with width 5, the vertices (0,0), (4,3), (100,0) give
        /// [(2,1.5)].
        /// </summary>
        private List<Vector2D> GetPolylinePoints(ColoringLine winLine) {
            var results = new List<Vector2D>();
            var lineWidth = winLine.Line.Width;
            for (var i = 0; i < winLine.Line.Vertices.Length; i++) {
                if (i + 1 >= winLine.Line.Vertices.Length) {
                    break;
                }

                if (CompareVertices(winLine.Line.Vertices[i].Position, winLine.Line.Vertices[i + 1].Position,
                    lineWidth)) {
                    results.Add(GetMiddlePosition(new List<Vector2D>() {
                        winLine.Line.Vertices[i].Position,
                        winLine.Line.Vertices[i + 1].Position
                    }));
                    i++;
                }
            }

            return OptimizeResults(results, lineWidth);
        }

        /// <summary>
        /// Makes a second pass with the same threshold, replacing each close neighbouring pair by
        /// its midpoint and keeping other points. For example, with width 5, the points (0,0),
        /// (6,0), (50,0) become (3,0), (50,0). A trailing point is kept only if it was not already
        /// merged.
        /// </summary>
        private List<Vector2D> OptimizeResults(List<Vector2D> points, float lineWidth) {
            var results = new List<Vector2D>();
            for (var i = 0; i < points.Count; i++) {
                if (i + 1 >= points.Count) {
                    results.Add(points[i]);
                    break;
                }

                if (CompareVertices(points[i], points[i + 1], lineWidth)) {
                    results.Add(GetMiddlePosition(new List<Vector2D>() { points[i], points[i + 1] }));
                    i++;
                }
                else {
                    results.Add(points[i]);
                }
            }

            return results;
        }

        /// <summary>
        /// The test is inclusive: a difference exactly equal to twice the width still counts as
        /// close.
        /// </summary>
        private bool CompareVertices(Vector2D first, Vector2D second, float lineWidth) {
            if (GetDifference(first.X, second.X) > lineWidth * 2f ||
                GetDifference(first.Y, second.Y) > lineWidth * 2f) {
                return false;
            }

            return true;
        }

        private float GetDifference(float first, float second) {
            if (first > second) {
                return first - second;
            }

            return second - first;
        }

        private Vector2D GetMiddlePosition(List<Vector2D> vectors) {
            var sumX = 0f;
            var sumY = 0f;
            foreach (var vector in vectors) {
                sumX += vector.X;
                sumY += vector.Y;
            }

            return new Vector2D(sumX / vectors.Count, sumY / vectors.Count);
        }

        /// <summary>
        /// Searches from index 1 for the first point whose X lies strictly inside the reel's
        /// column, and returns that point's row, Y divided by the symbol height and truncated. If
        /// no point matches, it uses the first point's row. For example, with a symbol size of
        /// (100, 80), reel 3 covers X from 300 to 400, and the point (350, 170) gives row 2.
        /// </summary>
        private int GetNearestPosition(List<Vector2D> winLinePoints, int reel) {
            var minX = _reelEngine.ReelConfig.SymbolSize.X * reel;
            var maxX = minX + _reelEngine.ReelConfig.SymbolSize.X;
            var index = winLinePoints.FindIndex(1, point => point.X > minX && point.X < maxX);
            if (index == -1) {
                return (int)(winLinePoints[0].Y / _reelEngine.ReelConfig.SymbolSize.Y);
            }

            return (int)(winLinePoints[index].Y / _reelEngine.ReelConfig.SymbolSize.Y);
        }
    }
}
