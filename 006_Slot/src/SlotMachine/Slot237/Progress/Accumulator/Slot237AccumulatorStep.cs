/*
 * Holds one numbered step of a scene-driven accumulator display and exposes its animations as
 * interval actions. The constructor locates the step's own child node, and Initialize later reads
 * the named animation states from it. The activation animation comes from the parent scene
 * instead, keyed by the same step name. The two Play methods post state machine events to the
 * parent scene and return actions that wait for them.
 */
using System;
using Slots.Common.Utils;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot237.Progress.Accumulator
{
    public class Slot237AccumulatorStep
    {
        private readonly AbstractNode _scene;
        private readonly int _stepIndex;
        protected readonly AbstractNode _stepScene;

        public AbstractIntervalAction ActivateAction { get; private set; }
        public AbstractIntervalAction AnimAction { get; private set; }
        public AbstractIntervalAction ResetAction { get; private set; }
        public AbstractIntervalAction UpdateAnimation { get; private set; }
        public AbstractIntervalAction WinAction { get; private set; }
        public AbstractIntervalAction DimmedAction { get; private set; }

        public Slot237AccumulatorStep(AbstractNode scene, int stepIndex)
        {
            _scene = scene;
            // Child node id is built from the index, e.g. stepIndex 3 looks up "step_3".
            _stepScene = scene.FindById($"step_{stepIndex}");
            _stepIndex = stepIndex;
        }

        /// <summary>
        /// Must run before any action property is read; until then every property is null.
        /// </summary>
        public void Initialize()
        {
            WinAction = GetAnimation(_stepScene, "win");
            AnimAction = GetAnimation(_stepScene, "anim");
            ResetAction = GetAnimation(_stepScene, "static");
            DimmedAction = GetAnimation(_stepScene, "dimmed");
            UpdateAnimation = GetAnimation(_stepScene, "update_coins");
            // Unlike the others, this state is read from the parent scene, named after the step,
            // e.g. "step_3".
            ActivateAction = GetAnimation(_scene, $"step_{_stepIndex}");
        }
        
        public AbstractIntervalAction GetStepAnimation(string state) => GetAnimation(_stepScene, state);

        public AbstractIntervalAction PlayActivateAnimation(int duration = 0)
        {
            var transition = $"step_{_stepIndex}";
            // The parent scene must be a ControlNode or this cast throws InvalidCastException.
            return ((ControlNode)_scene).PostStateMachineEventAndWait(transition, duration);
        }

        public AbstractIntervalAction PlayResetAnimation(int duration = 0)
        {
            return ((ControlNode)_scene).PostStateMachineEventAndWait("static", duration);
        }

        /// <summary>
        /// Virtual so a subclass can change how a state name becomes an action; Initialize and
        /// GetStepAnimation both go through it.
        /// </summary>
        protected virtual AbstractIntervalAction GetAnimation(AbstractNode scene, string state) =>
            scene.GetAnimation(state);
    }
}
