/*
 * Binds a wheel scene to code. On initialization it looks up the cursor, wheel container and wheel
 * nodes, wraps the cursor in a WheelCursorControllerBase, and records where the scene rests. Each
 * cursor collision plays a short vertical bounce of the whole scene. SetLevel, Show, Hide and
 * Reset only post state-machine events to the scene or container nodes, so what each one looks
 * like is defined in the scene. InitializeComponents must run before any of these, because the
 * node fields are null until then.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Slots.Common.Screen;

namespace TelmeRia.Shared.Slot.Wheel
{
    public class WheelUiControlBase : UiControl
    {
        private int _currentLevel;
        public ControlNode WheelObject { get; private set; }
        public WheelCursorControllerBase CursorController { get; private set; }

        private Vector2D _originalPosition;
        private ControlNode _sceneNode;
        private ControlNode _cursor;
        private ControlNode _wheelContainer;

        public WheelUiControlBase(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            this._sceneNode = (ControlNode)_sceneObject;
            this._cursor = _sceneObject.FindById<ControlNode>("cursor");
            this._wheelContainer = _sceneObject.FindById<ControlNode>("wheel_container");
            this.WheelObject = _sceneObject.FindById<ControlNode>("wheel");

            this.CursorController = new WheelCursorControllerBase(_cursor);

            // Captured once, so every bounce starts and ends at the same Y, even when a new
            // collision arrives during a bounce.
            this._originalPosition = _sceneNode.TransformModel.Position;

            this.CursorController.Collision += OnCollision;
        }

        private void OnCollision()
        {
            // The bounce moves Y from the resting value to 40 over 100, then back over 150,
            // keeping X at the resting X. 40 is an absolute coordinate, not an offset: with a
            // resting Y of 10, the scene travels 30 units and returns.
            var first = new InterpolateIntervalAction<float>()
                .WithDuration(100f)
                .WithValues(_originalPosition.Y, 40f)
                .WithInterpolateFunction(MathHelper.LinearFloatInterpolationDelegate)
                .WithAction(v => { _sceneNode.TransformModel.Position = new Vector2D(this._originalPosition.X, v); });

            var second = new InterpolateIntervalAction<float>()
                .WithDuration(150f)
                .WithValues(40f, _originalPosition.Y)
                .WithInterpolateFunction(MathHelper.LinearFloatInterpolationDelegate)
                .WithAction(v => { _sceneNode.TransformModel.Position = new Vector2D(this._originalPosition.X, v); });


            // The two steps run in sequence, so the return starts only after the first step ends.
            this._sceneNode.StartAction(new SequenceInterval(first, second));
        }

        public virtual void SetLevel(int level)
        {
            this._currentLevel = level;

            // Level 3 posts "show_3", so each level used needs a matching event in the container's
            // state machine.
            _wheelContainer.PostStateMachineEvent($"show_{this._currentLevel}");
        }

        public void Show()
        {
            _sceneNode.PostStateMachineEvent("show");
        }

        public void Reset()
        {
            Hide();

            // Hide resets only the scene node; the container and cursor need their own events to
            // return to their initial state.
            _wheelContainer.PostStateMachineEvent("hide");

            CursorController.Reset();
        }

        public void Hide()
        {
            _sceneNode.PostStateMachineEvent("default");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing means the cursor controller no longer references this control
                // after it is disposed.
                CursorController.Collision -= OnCollision;
            }

            base.Dispose(disposing);
        }
    }
}
