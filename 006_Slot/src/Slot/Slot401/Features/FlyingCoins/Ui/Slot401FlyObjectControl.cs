/*
 * Flying coin control. FlyAnimation returns an action that posts "play" while a MoveToObjectCenter
 * action runs from origin to destination over 625 with linear interpolation, then posts "default".
 * Each call also draws a random value of +100 or -100.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot401.Features.FlyingCoins.Ui
{
    [NotUniquePerMoment(15)]
    [DynamicSlotResource("slot/flying_elements/wild_0.object")]
    public class Slot401FlyObjectControl : UiControl
    {
        private ControlNode _internalStatesNode;
        private const int InterpolationValue = 100;
        private const float FlyDuration = 625f;

        private List<int> _interpolationValues;
        private Random _random;
        private int _interpolationDelay = InterpolationValue;
        public Slot401FlyObjectControl(AbstractNode rootNode) : base(rootNode)
        {
            _random = new Random();
            _interpolationValues = new List<int>{ InterpolationValue, -InterpolationValue } ;

        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // The root scene object itself is the state-machine node. If it is not a ControlNode,
            // the cast gives null and the state posts in FlyAnimation throw when they run.
            _internalStatesNode = _sceneObject as ControlNode;
        }

        /// <summary>
        /// The origin is the node that moves; the controller passes this control itself as origin.
        /// </summary>
        public AbstractIntervalAction FlyAnimation(AbstractNode origin, AbstractNode destination)
        {
            _interpolationDelay = GetValue();
            var flyAction =
                new MoveToObjectCenter(origin, destination)
                    .WithDuration(FlyDuration)
                    .WithInterpolateFunction(Vector2D.LinearInterpolation);
            return new SequenceInterval(
                new ParallelInterval(
                    new FuncIntervalAction(() => _internalStatesNode.PostStateMachineEvent("play"), true), flyAction),
                new FuncIntervalAction(() => _internalStatesNode.PostStateMachineEvent("default"), true));
        }

        private int GetValue()
        {
            // Random.Next excludes its upper bound, so index is 0 or 1, giving 100 or -100 with
            // equal chance.
            int index = _random.Next(0,_interpolationValues.Count);
            return _interpolationValues[index];
        }
    }
}
