/*
 * Moves a node's pivot and position to the middle of the screen projection, so later rotation or
 * scaling happens around the screen center. Example: a 1920×1080 projection gives Origin and
 * Position of (960, 540).
 */
using Monosyne;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.Model.SceneBehaviors
{
    public class CenterOnScreenLayoutBehavior : ISceneBehavior
    {
        private readonly ScreenManager _screenManager;

        public CenterOnScreenLayoutBehavior(ScreenManager screenManager)
        {
            _screenManager = screenManager;
        }

        public void AttachTo(ContainerNode node)
        {
            // Read once at attach time; a later change in projection size does not move the node
            // again.
            var originPosition = new Vector2D(_screenManager.Projection.Width * 0.5f, _screenManager.Projection.Height * 0.5f);
            node.TransformModel.Origin = originPosition;
            node.TransformModel.Position = originPosition;
        }

        public void Dispose()
        {
        }
    }
}
