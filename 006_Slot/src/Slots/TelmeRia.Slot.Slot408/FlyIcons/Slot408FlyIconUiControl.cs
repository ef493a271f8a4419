/*
 * Animates a collect icon that flies between two scene nodes, loaded from a dynamic slot resource.
 * FlyAnimation returns an interval action that moves the control from origin to destination over
 * duration 500 along a curved path while posting "show", then posts "default" to the control's
 * scene object. FlyAsync is separate: it posts "collect" to the child node whose id equals the
 * position string and awaits it, doing nothing if no such child exists.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Vector2D = Monosyne.Vector2D;

namespace TelmeRia.Slot.Slot.Slot408.FlyIcons
{
    [NotUniquePerMoment(15)]
    [DynamicSlotResource("game408/slot/fly_icon/collect.object")]
    public class Slot408FlyIconUiControl : UiControl
    {
        private ContainerNode _controlNode;
        private ControlNode _internalStatesNode;
        private const string CollectState = "collect";
        private readonly int[] _interpolationValues = { 100, -100 };
        private readonly Random _random = new Random();
        /// <summary>
        /// Chosen anew by each FlyAnimation call and read on every Interpolate step, so starting a
        /// second flight on the same control bends any flight still running.
        /// </summary>
        private float _interpolationDelay;

        public Slot408FlyIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
            _controlNode = (ContainerNode) rootNode;
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _internalStatesNode = this._sceneObject as ControlNode;
        }

        public async Task FlyAsync(string position, System.Threading.CancellationToken token)
        {
            var container = _controlNode.FindById<ControlNode>(position);
            
            if (container != null)
            {
                await container.PostStateMachineEventAsync(CollectState, token);
            }
        }

        public AbstractIntervalAction FlyAnimation(AbstractNode origin, AbstractNode destination)
        {
            _interpolationDelay = GetValue();
            var effect = ((InterpolateIntervalAction<Vector2D>) new MoveToObjectCenter(origin, destination).WithDuration(500f)).WithInterpolateFunction(Interpolate);

            return new SequenceInterval(
                new ParallelInterval(
                    new FuncIntervalAction(() => _controlNode.PostStateMachineEvent("show"), true),
                    effect
                ),
                new FuncIntervalAction(() => _internalStatesNode.PostStateMachineEvent("default"), true)
            );
        }

        /// <summary>
        /// Quadratic Bezier whose control point takes the start X and end Y, both shifted by the
        /// chosen offset; from (0,0) to (200,300) with offset 100 the control point is (100,400).
        /// </summary>
        private Vector2D Interpolate(Vector2D vector1, Vector2D vector2,
            float amount) => Vector2D.SquaredBezierInterpolation(
            vector1, new Vector2D(vector1.X + _interpolationDelay, vector2.Y + _interpolationDelay), vector2, amount);

        private float GetValue() => _interpolationValues[_random.Next(0, _interpolationValues.Length)];
    }
}
