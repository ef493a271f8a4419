/*
 * Animates free-spin wilds flying out of the wild counter onto their reel positions. The counter
 * first shows the new wilds plus those still pending in the progressive state. Each new wild is
 * then spawned at the counter, flies to the least loaded way point for its reel and along that way
 * point's path down to its row. As its disappear animation plays, it writes its drawable index
 * into the current response's view reels. Launches are staggered and run alongside the indicator's
 * win animation and a fly sound that is stopped however the wait ends.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Counters;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot236.FlyingWild;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Ext.Actions.Scale;
using Slots.Common.Utils.AnimatePropertyActions;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot236.RandomWild
{
    public class Slot236FreeSpinWildPlacementController : Slot236WildPlacementControllerBase
    {
        private const int SinglePointFlightDuration = 450;
        private const int ScaleDuration = 350;
        /// <summary>
        /// Gap between consecutive launches, so three wilds start after 0, 350 and 700.
        /// </summary>
        private const int FlightInterval = 350;
        
        
        private readonly ICounter _wildCounter;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IFramePulse _framePulse;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IReelEngine _reelEngine;
        
        /// <summary>
        /// Scene nodes are resolved on first use, so the scene need not be loaded when this
        /// controller is built.
        /// </summary>
        private readonly Lazy<ControlNode> _wildCounterNode;
        private readonly Lazy<ControlNode> _indicator;
        private readonly Lazy<Slot236WayPointBalanceController> _wayPointController;
        private readonly Lazy<SoundPlayerNode> _wildSound;
        
        /// <summary>
        /// Scale applied to the counter node in the pulse that goes with each launch.
        /// </summary>
        private readonly Vector2D _scaleFactor = new Vector2D(1.3f, 1.3f);

        public Slot236FreeSpinWildPlacementController(
            ICounter wildCounter,
            IResponseProvider<SpinResponse> responseProvider,
            ISlotSceneProvider slotSceneProvider,
            IFramePulse framePulse,
            ISlotUiControlFactory controlFactory,
            IReelEngine reelEngine) : base(slotSceneProvider)
        {
            _wildCounter = wildCounter;
            _responseProvider = responseProvider;
            _framePulse = framePulse;
            _controlFactory = controlFactory;
            _reelEngine = reelEngine;

            _wildCounterNode = new Lazy<ControlNode>(() => SceneProvider.SlotScene.FindById<ControlNode>("counter_wilds"));
            _indicator = new Lazy<ControlNode>(() => WildsContainer.Value.FindById<ControlNode>("wild_indicator"));
            _wayPointController = new Lazy<Slot236WayPointBalanceController>(CreateWayPointController);
            _wildSound = new Lazy<SoundPlayerNode>(() => SceneProvider.SoundScene.FindById<AbstractNode>("fly_wild_sound").ExtractSound());
        }

        private Slot236WayPointBalanceController CreateWayPointController() 
            => new Slot236WayPointBalanceController(_reelEngine.ReelConfig.ReelCount, WildsContainer.Value, "way_point_{0}");

        protected override async Task PlaceAsyncInternal(IList<IconIndex> wildIndexes, CancellationToken token)
        {
            var hiddenWildsCount = _responseProvider.Current.GetProgressiveState().RemainingProgress();
            // Example: 2 pending and 3 new wilds give a total of 5, and the loop runs counter 4,
            // 3, 2, pairing the first wild index with 4. Each flight sets the display to its own
            // value, so it ticks down to 2 and leaves the pending wilds shown.
            var totalWildCount = hiddenWildsCount + wildIndexes.Count;
            var delay = 0;
            var index = 0;

            var tasks = new List<Task>();
            tasks.Add(_indicator.Value.PostStateMachineEventAsync("win", token));

            _wildCounter.SetCount(totalWildCount);
            for (var counter = totalWildCount - 1; counter >= hiddenWildsCount; counter--)
            {
                tasks.Add(PlaceSingleWildAsync(delay, counter, wildIndexes[index++], token));
                delay += FlightInterval;
            }

            // One sound covers all flights together. The finally block stops it even when the wait
            // is cancelled or a flight fails.
            _wildSound.Value.Play();
            try
            {
                await Task.WhenAll(tasks).WithCancellation(token);
            }
            finally
            {
                _wildSound.Value.Stop();
            }
            // Reached only after every flight completes, so the way point loads start from zero
            // for the next batch.
            _wayPointController.Value.Reset();
            _indicator.Value.PostStateMachineEvent("anim");
        }

        private async Task PlaceSingleWildAsync(int delay, int count, IconIndex position, CancellationToken token)
        {
            var wild = await _controlFactory.CreateAndInitializeAsync<Slot236FlyingWild>(token);
            WildsContainer.Value.AddChild(wild);
            // Recorded so the base Clear can remove it later. It starts at the counter's position
            // and draws just below the counter node.
            PlacedWilds.Add(wild);
            wild.DrawOrder = _wildCounterNode.Value.DrawOrder - 1;
            wild.TransformModel.Position = _wildCounterNode.Value.TransformModel.Position;

            var growAction = 
                new ScaleAction(_wildCounterNode.Value, ScaleDuration, _scaleFactor, Vector2D.One)
                    .WithInterpolateFunction(Vector2D.LinearInterpolationDelegate);
            
            // After the launch delay, the counter pulse, the counter text update and the whole
            // flight run in parallel. The view reel write happens only as the wild disappears at
            // its target.
            await _framePulse.StartActionAsync(new SequenceInterval(
                new EmptyIntervalAction(delay), 
                new ParallelInterval(growAction, new FuncIntervalAction(() => _wildCounter.SetCount(count)), BuildMoveAction(wild, position)),
                new ParallelInterval(wild.GetDisappearAction(), new FuncIntervalAction(()=>
                {
                    _responseProvider.Current.ViewReels[position.Reel][position.Line] = position.DrawableIndex;
                }))), 
                token);
        }

        private AbstractIntervalAction BuildMoveAction(AbstractNode movingObject, IconIndex position)
        {
            var actions = new List<AbstractIntervalAction>();

            // Getting the way point also adds one to its load, so building the move is what steers
            // the next wild's choice.
            var wayPointController = _wayPointController.Value.GetWayPoint(position.Reel);
            actions.Add(new MoveToObject(movingObject, wayPointController.WayPoint)
                .WithInterpolateFunction(Interpolate)
                .WithDuration(SinglePointFlightDuration));

            // Each leg lasts the same duration. A target on row 2 gives the way point leg plus
            // three row legs, four legs in all.
            foreach (var point in wayPointController.CalculatePath(position))
            {
                var p = _reelEngine.GetIconMiddlePosition(new IconIndex(point.X, point.Y));
                actions.Add(new MoveToPosition(movingObject, p, SinglePointFlightDuration)
                    .WithInterpolateFunction(Interpolate));
            }

            return new SequenceInterval(actions);
        }

        /// <summary>
        /// Quadratic Bezier whose control point takes the start's X and the end's Y. Each leg
        /// therefore leaves moving vertically and arrives moving horizontally.
        /// </summary>
        private Vector2D Interpolate(Vector2D vector1, Vector2D vector2, float amount) 
            => Vector2D.SquaredBezierInterpolation(vector1, new Vector2D(vector1.X, vector2.Y), vector2, amount);
    }
}
