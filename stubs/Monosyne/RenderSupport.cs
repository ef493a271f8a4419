// Stand-in for the Monosyne engine's render support: the default projection (the planes of the screen that the
// scene is drawn in), which a node may swap for the time of its update. Plain: it keeps the projection it is given.
namespace Monosyne.Graphics.States
{
    public class ProjectionDescription
    {
        public RectangleF Planes { get; set; }

        public static ProjectionDescription Orthogonal(RectangleF planes) => new ProjectionDescription { Planes = planes };
    }

    public class ProjectionState
    {
        public ProjectionState(ProjectionDescription description) { Description = description; }
        public ProjectionDescription Description { get; }
    }
}

namespace Monosyne.Graphics
{
    public class RenderSupport
    {
        public Monosyne.Graphics.States.ProjectionState DefaultProjectionState { get; set; } =
            new Monosyne.Graphics.States.ProjectionState(new Monosyne.Graphics.States.ProjectionDescription());
    }
}

namespace Monosyne
{
    public partial class Game
    {
        public Monosyne.Graphics.RenderSupport RenderSupport { get; } = new Monosyne.Graphics.RenderSupport();
    }

}

namespace Monosyne.Components
{
    public abstract partial class GameComponent
    {
        /// <summary>The render support of the node's game.</summary>
        public Monosyne.Graphics.RenderSupport RenderSupport => Game.RenderSupport;
    }
}
