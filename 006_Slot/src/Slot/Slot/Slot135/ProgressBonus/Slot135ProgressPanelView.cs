/*
 * Progress panel for Slot135 that flies collected icons to a target, moves a ship along a track
 * and updates the progress numbers. Initialize finds the target in the game scene and the ship and
 * track points in the panel. InitProgress then works out the distance per progress step and places
 * the ship. IncrementProgress builds an ordered action list that ActionLauncher runs, and
 * BonusFinished resets the display for the final value. IsNeedIndicatorAnimation is false here, so
 * the indicator branches never run in this class.
 */
using Monosyne;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot135.ReferenceAnimation;
using System;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Slots.Common;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Monosyne.Ext;
using Monosyne.Actions;
using System.Threading.Tasks;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Actions.Move;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.ProgressPanel;

namespace TelmeRia.Slot.Slot.Slot135.ProgressBonus
{
    internal class Slot135ProgressPanelView : Slot129.ProgressPanel.Slot129ProgressPanelView
    {
        private const string TargetName = "progressiveTarget";
        private const string ShipName = "ship";
        private const string StartPointName = "start_point";
        private const string EndPointName = "end_point";

        /// <summary>
        /// AnimDelay is passed to every flight start and is also the pause before the flights are
        /// stopped, so changing it affects both.
        /// </summary>
        private const int AnimDelay = 333;
        /// <summary>
        /// Ship travel time is this value times the number of collected icons: 3 icons give 114.
        /// </summary>
        private const int ShipOnePointMoveTime = 38;
        private const int DelayToStartProgress = 350;

        private readonly List<AbstractIntervalAction> _startFlights = new List<AbstractIntervalAction>();
        private readonly List<AbstractIntervalAction> _stopFlights = new List<AbstractIntervalAction>();

        private readonly ReferenceFlyingAnimationComponent _flyingAnimationComponent;

        private AbstractNode _target;
        private AbstractNode _ship;
        private AbstractNode _startPoint;
        private AbstractNode _endPoint;
        /// <summary>
        /// Horizontal distance for one progress unit, computed in InitProgress from the track
        /// length and size.
        /// </summary>
        private float _shipOnePoint;

        protected override AbstractNode TargetToFly => _target;

        protected override bool IsNeedIndicatorAnimation => false;

        public Slot135ProgressPanelView(IEventAggregator eventAggregator, int progressionIconId, int progressionSubstituteIconId,
            ReferenceFlyingAnimationComponent flyingAnimationComponent)
            : base(eventAggregator, progressionIconId, progressionSubstituteIconId)
        {
            _flyingAnimationComponent = flyingAnimationComponent;
        }

        public override void Initialize(ProgressPanelViewParameters parameters)
        {
            base.Initialize(parameters);
            _target = parameters.GameScene.FindById<AbstractNode>(TargetName);
            _ship = Panel.FindById<AbstractNode>(ShipName);
            _startPoint = Panel.FindById<AbstractNode>(StartPointName);
            _endPoint = Panel.FindById<AbstractNode>(EndPointName);
        }

        public override void InitProgress(int value, int size, double coins)
        {
            base.InitProgress(value, size, coins);

            // Example: start x 100, end x 500 and size 10 give 40 per unit.
            _shipOnePoint = (_endPoint.TransformModel.Position.X - _startPoint.TransformModel.Position.X) / size;
            // The offset is added to the ship's current x, unlike BonusFinished, which measures
            // from the start point.
            _ship.TransformModel.Position = new Vector2D(_ship.TransformModel.Position.X + _shipOnePoint * value, _ship.TransformModel.Position.Y);
        }

        public override Task IncrementProgress(int value, int size, double coins, List<IconIndex> icons)
        {
            // Entities and flights from the previous call are dropped, so the lists hold only this
            // call's icons.
            _animEntities.Clear();
            _startFlights.Clear();
            _stopFlights.Clear();
            var anims = new List<AbstractIntervalAction>();

            // With no icons only a zero-length action runs, so neither the numbers nor the ship
            // change.
            if (icons.Count == 0)
            {
                anims.Add(new EmptyIntervalAction(0));
            }
            else
            {
                foreach (var icon in icons)
                {
                    _startFlights.Add(StartAnim(icon));
                    _stopFlights.Add(StopAnim(icon));
                }

                var step = value;

                // All flights launch together, and each begins after its own icon action.
                anims.Add(new ParallelInterval(_startFlights));

                // Flights are stopped after AnimDelay, the same value given to each
                // StartAnimation.
                anims.Add(new SequenceInterval(new DelayAction(AnimDelay), new ParallelInterval(_stopFlights)));

                // The numeric update fires after 350 ms while the ship moves. The target x is
                // computed now, from the ship's position before any action runs. Below size the
                // ship moves icons.Count units: with 40 per unit, 3 icons and x 180, it goes to
                // 300. At size it snaps to the end point.
                anims.Add(new ParallelInterval(
                            new SequenceInterval(
                                new EmptyIntervalAction(DelayToStartProgress),
                                new FuncIntervalAction(() => Progress.Numeric.SetValues(0, step, size + 1))),
                            new MoveToPosition(_ship, new Vector2D(value < size ? _ship.TransformModel.Position.X + _shipOnePoint * icons.Count : _endPoint.TransformModel.Position.X,
                                                                    _ship.TransformModel.Position.Y), ShipOnePointMoveTime * icons.Count).WithInterpolateFunction(Vector2D.LinearInterpolation)
                            ));

                if (ValueIcon != null)
                {
                    anims.Add(new FuncIntervalAction(() => ValueIcon.PostStateMachineEvent("anim")));
                }

                anims.Add(new FuncIntervalAction(() =>
                {
                    Prize.PostStateMachineEvent("default");
                    Prize.PostStateMachineEvent("win");
                }));

                if (IsNeedIndicatorAnimation)
                {
                    anims.Add(Indicator.PostStateMachineEventAndWait(step != size ? "anim" : "big_win"));
                }

                // Sets the numbers again after the prize animation, with the same arguments as the
                // delayed update above.
                anims.Add(new FuncIntervalAction(() => Progress.Numeric.SetValues(0, value, size + 1)));

                // Only reaching size exactly waits for the prize big_win animation.
                if (value == size)
                {
                    anims.Add(Prize.PostStateMachineEventAndWait("big_win"));
                }
                else if (IsNeedIndicatorAnimation)
                {
                    anims.Add(new FuncIntervalAction(() => Indicator.PostStateMachineEvent("default")));
                }

                // The additional animation is always the last step.
                anims.Add(GetAdditionalAnimation(value, size, icons));
            }

            return ActionLauncher.StartActionsAsync(anims);
        }

        private AbstractIntervalAction StartAnim(IconIndex icon)
        {
            // A position with no stopped entity gets an empty action and is not added to
            // _animEntities.
            var entity = MachineEnvironment.ReelEngine.GetStopedEntity(icon.Reel, icon.Line);
            if (entity != null)
            {
                _animEntities.Add(entity);
                return new SequenceInterval(
                    GetIconAction(entity),

                    new FuncIntervalAction(() =>
                    {
                        _flyingAnimationComponent.StartAnimation(MachineEnvironment.ReelEngine.GetIconMiddlePosition(entity),
                                                                _target.TransformModel.Position, AnimDelay);
                    }));
            }

            return new EmptyIntervalAction(0);
        }

        private AbstractIntervalAction StopAnim(IconIndex icon)
        {
            var entity = MachineEnvironment.ReelEngine.GetStopedEntity(icon.Reel, icon.Line);
            // Looks up the entity again by reel and line instead of reusing the one found in
            // StartAnim.
            return entity != null ? new FuncIntervalAction(() => _flyingAnimationComponent.StopAnimation(MachineEnvironment.ReelEngine.GetIconMiddlePosition(entity))) :
                                     new EmptyIntervalAction(0);
        }

        public override void BonusFinished(int value, int size, double coins, List<IconIndex> icons)
        {
            var action = new FuncIntervalAction(() =>
            {
                Prize.PostStateMachineEvent("default");
                Progress.Numeric.SetValues(0, value, size + 1);
                // The ship is placed absolutely from the start point plus value units, so its
                // earlier position does not matter.
                _ship.TransformModel.Position = new Vector2D(_startPoint.TransformModel.Position.X + _shipOnePoint * value, _ship.TransformModel.Position.Y);
            });

            // The returned task is not awaited, so BonusFinished returns before the reset runs.
            ActionLauncher.StartActionAsync(action);
        }
    }
}
