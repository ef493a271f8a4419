// Stand-in for the Monosyne engine's projection states (the planes of the screen that the scene is drawn in), which a
// node may swap for the time of its update (the render support is in Rendering.cs). Plain: it keeps what it is given.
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
