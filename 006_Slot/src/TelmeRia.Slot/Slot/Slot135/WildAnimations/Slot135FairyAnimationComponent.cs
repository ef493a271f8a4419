/*
 * Builds a fly animation for a scene node that is found by name. Initialize looks up the moving
 * node and two reference nodes in the slot scene and records the node's start position.
 * GetFairyAnim then returns a sequence that resets the node, posts an appear event, moves it along
 * a quadratic Bezier curve through the middle node to the target, and posts a hide event.
 * Initialize must run before GetFairyAnim.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot135.WildAnimations
{
    internal class Slot135FairyAnimationComponent : SlotComponent
    {
        /// <summary>
        /// Duration given to the Bezier move step.
        /// </summary>
        private const int FlyDelay = 2000;

        //Тело анимации.
        private ControlNode _fairy;

        //Куда нужно присоединится
        private AbstractNode _target;

        //Точка средняя
        private AbstractNode _middlePosition;

        private Vector2D _startPosition;

        public override void Initialize()
        {
            base.Initialize();
            var scene = MachineEnvironment.SlotScene;
            _fairy = scene.BfSearch<ControlNode>("crab");
            _target = scene.BfSearch<AbstractNode>("flyto");
            _middlePosition = scene.BfSearch<AbstractNode>("flymiddle");
            // Recorded once so every playback restarts from the same point, even after an earlier
            // flight has moved the node.
            _startPosition = _fairy.TransformModel.Position;
        }

        public AbstractIntervalAction GetFairyAnim()
        {
          
            // The middle and target positions are read when this method is called, so later moves
            // of those nodes do not affect an action that was already built.
            return new SequenceInterval(new FuncIntervalAction(() =>
            {
                // Resetting here lets the same animation be played again.
                _fairy.TransformModel.Position = _startPosition;
                _fairy.PostStateMachineEvent("appear");
            }, true),
            new QuadraticBezierMoveAction(_fairy, FlyDelay, _startPosition, _middlePosition.TransformModel.Position, _target.TransformModel.Position),
            new FuncIntervalAction(() =>
            {
                _fairy.PostStateMachineEvent("hide");
            }, true));
        }
    }
}
