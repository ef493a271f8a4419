/*
 * A container whose children update under a projection with width and height swapped while the
 * screen is in portrait. The swapped state is applied only for the duration of this node's Update.
 * The saved default is put back afterwards, so sibling nodes see the normal projection.
 */
using Monosyne;
using Monosyne.Graphics.States;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.Model.SceneBehaviors
{
    public class LayoutOrientationFixNode : ContainerNode
    {
        private readonly ScreenManager _screenManager;

        public LayoutOrientationFixNode(Game game, ScreenManager screenManager, int capacity = 0) : base(game, capacity)
        {
            _screenManager = screenManager;
        }

        public override void Update(GameTime time, TransformModel transformModel, AbstractModel[] customModels)
        {
            // Saved before any change so it can be restored after the children update, whether or
            // not it was replaced.
            var savedProjection = RenderSupport.DefaultProjectionState;

            if (_screenManager.IsPortraitOrientation)
            {
                var planes = savedProjection.Description.Planes;
                // X and Y are swapped along with width and height. Example: planes (0, 0, 1080,
                // 1920) become (0, 0, 1920, 1080).
                var newPlanes = new RectangleF(planes.Y, planes.X, planes.Height, planes.Width);

                var fixedProjection = new ProjectionState(new ProjectionDescription { Planes = newPlanes });
                RenderSupport.DefaultProjectionState = fixedProjection;
            }

            base.Update(time, transformModel, customModels);
            RenderSupport.DefaultProjectionState = savedProjection;
        }
    }
}
