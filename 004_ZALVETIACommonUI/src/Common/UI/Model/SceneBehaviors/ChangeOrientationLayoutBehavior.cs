/*
 * Makes a landscape-authored node display correctly in portrait. It applies only when the node
 * implements IChangeOrientationSupport and its OrientationInPortrait is not False. On attach, all
 * children are moved under a LayoutOrientationFixNode, which swaps the projection while they
 * update. The node itself is rotated 90 degrees in portrait and restored to its original angle in
 * landscape. The current orientation is applied at once, and later changes arrive through the
 * screen manager's event, which Dispose unsubscribes.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using System.Linq;

namespace ZALVETIA.Common.UI.Model.SceneBehaviors
{
    public class ChangeOrientationLayoutBehavior : ISceneBehavior
    {
        private readonly ScreenManager _screenManager;
        private AbstractNode _node;

        /// <summary>
        /// Captured before the support check, so landscape restores whatever angle the node had
        /// when it was attached.
        /// </summary>
        private float _originAngel;

        public ChangeOrientationLayoutBehavior(ScreenManager screenManager)
        {
            _screenManager = screenManager;
        }

        public void AttachTo(ContainerNode node)
        {
            _node = node;
            _originAngel = _node.TransformModel.Angle;

            if (!(_node is IChangeOrientationSupport) || ((IChangeOrientationSupport)_node).OrientationInPortrait == OrientationInPortrait.False)
            {
                return;
            }

            var fixNode = new LayoutOrientationFixNode(_node.Game, _screenManager);
            fixNode.Initialize();

            // ToArray snapshots the children, because removing from the live collection while
            // enumerating it would throw.
            foreach (var child in _node.Children.ToArray())
            {
                node.RemoveChild(child);
                fixNode.AddChild(child);
            }

            node.AddChild(fixNode);

            // Applied once right away, since the event only fires on later changes.
            OnOrientationChanged(_screenManager.Orientation);
            _screenManager.OrientationChanged += OnOrientationChanged;
        }

        private void OnOrientationChanged(GameOrientation orientation)
        {
            // Repeats the attach-time test, which guards against the node's setting having changed
            // since attach.
            if (!(_node is IChangeOrientationSupport) || ((IChangeOrientationSupport)_node).OrientationInPortrait == OrientationInPortrait.False)
            {
                return;
            }

            if (_screenManager.IsLandscapeOrientation)
            {
                _node.TransformModel.Angle = _originAngel;

                var originPosition = new Vector2D(_screenManager.Projection.Width * 0.5f, _screenManager.Projection.Height * 0.5f);
                _node.TransformModel.Origin = originPosition;
                _node.TransformModel.Position = originPosition;
            }
            else
            {
                // Example: with Projection Width 1080 and Height 1920, Origin becomes (960, 540)
                // and Position (540, 960). That is, the width and height are swapped for the
                // rotated frame.
                _node.TransformModel.Angle = 90;
                _node.TransformModel.Origin = new Vector2D(_screenManager.Projection.Height * 0.5f, _screenManager.Projection.Width * 0.5f);
                _node.TransformModel.Position = new Vector2D(_node.TransformModel.Origin.Y, _node.TransformModel.Origin.X);
            }
        }

        public void Dispose()
        {
            _screenManager.OrientationChanged -= OnOrientationChanged;
        }
    }
}
