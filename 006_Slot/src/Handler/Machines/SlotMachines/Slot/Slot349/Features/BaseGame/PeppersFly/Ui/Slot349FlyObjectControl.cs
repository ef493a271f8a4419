/*
 * A flying wild control for slot 349. FlyAnimation builds a one-second flight from one node to
 * another along a randomly bent curve, with a grow-then-shrink scale. It switches the control's
 * state machine to "play" during the flight and to "default" after it.
 */
using Monosyne;
using ZALVETIA.Common.UI;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Ext.Actions.Scale;
using Monosyne.Scene.V3;
using Monosyne.Tools.Rendering.Pivot;
using Slots.Common.Screen;
using Slots.Common.Utils.AnimatePropertyActions;
using System;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers.Ui
{
    [NotUniquePerMoment(15)]
    [DynamicSlotResource(SlotObjectName)]
    public class Slot349FlyObjectControl : UiControl
    {
        private const string SlotObjectName = "slot/flying_elements/wild_{0}.object";

        private ControlNode _internalStatesNode;
        /// <summary>
        /// Bezier control-point offsets; one is picked at random for each flight.
        /// </summary>
        private readonly int[] _interpolationValues = {100, -100};
        private readonly Random _random = new Random();
        /// <summary>
        /// Read by Interpolate on every frame, so a later FlyAnimation call also changes the curve
        /// of a flight that is still running.
        /// </summary>
        private float _interpolationDelay = 100;

        public Slot349FlyObjectControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // Null when the scene object is not a ControlNode.
            _internalStatesNode = _sceneObject as ControlNode;
        }

        public AbstractIntervalAction FlyAnimation(AbstractNode origin, AbstractNode destination)
        {
            _interpolationDelay = GetValue();
            
            InterpolateIntervalAction<Vector2D> move = new MoveToObjectCenter(origin, destination)
                .WithDuration(1000f)
                .WithInterpolateFunction(Interpolate);

            var increaseScale = new ScaleAction(origin, 500, new Vector2D(0f, 0f), new Vector2D(2f, 2f));
            var reduceScale = new ScaleAction(origin, 500, new Vector2D(2f, 2f), new Vector2D(0.5f, 0.5f));
            
            // Two 500-long halves fill the 1000-long move: the scale goes from 0 to 2, then from 2
            // to 0.5.
            var scaling = new SequenceInterval(increaseScale,reduceScale);
            var background = new FuncIntervalAction(() => _internalStatesNode.PostStateMachineEvent("play"), true);
            var normalImage = new FuncIntervalAction(() => _internalStatesNode.PostStateMachineEvent("default"), true);
            var flight = new ParallelInterval(background, move, scaling);

            // The "default" event runs only after the whole parallel flight has ended.
            return new SequenceInterval(flight, normalImage);
        }

        private Vector2D Interpolate(Vector2D vector1, Vector2D vector2, float amount)
        {
            // Example: from (0, 0) to (300, -200) with offset 100, the control point is (100,
            // -100). With offset -100 it is (-100, -300), which bends the path to the opposite
            // side.
            var controlPoint = new Vector2D(vector1.X + _interpolationDelay, vector2.Y + _interpolationDelay);
            return Vector2D.SquaredBezierInterpolation(vector1, controlPoint, vector2, amount);
        }

        private float GetValue()
        {
            // Next's upper bound is exclusive, so the index is 0 or 1.
            var index = _random.Next(0, _interpolationValues.Length);
            return _interpolationValues[index];
        }
    }
}
