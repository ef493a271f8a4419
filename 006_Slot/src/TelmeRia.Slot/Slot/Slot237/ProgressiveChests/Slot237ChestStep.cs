/*
 * Collects the named animations of one chest step from the scene. The constructor locates the
 * step_N node. Initialize then reads its win, anim, static, dimmed and update_coins animations,
 * plus an activation animation that lives on the parent chest scene. The properties stay null
 * until Initialize runs.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot237.ProgressiveChests
{
    internal class Slot237ChestStep : IChestStep
    {
        private const string StepPattern = "step_{0}";
        private readonly ControlNode _scene;
        private readonly int _stepIndex;
        protected readonly ControlNode _stepScene;
        public AbstractIntervalAction ActivateAction { get; private set; }
        public AbstractIntervalAction AnimAction { get; private set; }
        public AbstractIntervalAction ResetAction { get; private set; }
        public AbstractIntervalAction UpdateAnimation { get; private set; }
        public AbstractIntervalAction WinAction { get; private set; }
        public AbstractIntervalAction DimmedAction { get; private set; }

        public Slot237ChestStep(ControlNode scene, int stepIndex)
        {
            _scene = scene;
            // For example, stepIndex 3 looks up the child "step_3".
            _stepScene = scene.FindById<ControlNode>(string.Format(StepPattern, stepIndex));
            _stepIndex = stepIndex;
        }

        public void Initialize()
        {
            WinAction = GetAnimation(_stepScene, "win");
            AnimAction = GetAnimation(_stepScene, "anim");
            ResetAction = GetAnimation(_stepScene, "static");
            DimmedAction = GetAnimation(_stepScene, "dimmed");
            UpdateAnimation = GetAnimation(_stepScene, "update_coins");
            // Activation is looked up on the chest container under the step's own name, not on the
            // step node.
            ActivateAction = GetAnimation(_scene, string.Format(StepPattern, _stepIndex));
        }

        protected virtual AbstractIntervalAction GetAnimation(ControlNode scene, string state)
        {
            return scene.GetAnimation(state);
        }
    }
}
