/*
 * Wraps a green rectangle marker. SetPosition places its state node and resizes the nine-patch
 * inside it, SetIntroState plays the show state, and GetWorldCenterPosition reports the centre of
 * the state node.
 */
using System.Diagnostics.CodeAnalysis;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.SpotTheDiff
{
    // INFO! Comments are only for auto-code-generator purpose.
    [NotUniquePerMoment(24)]
    [SceneResource("SpotTheDiff/MainPage/greenRectangle.object")]
    public partial class SpotTheDiffRectangleUiControl
    {
        /// <summary>
        /// Event names for the rectangle's state machine.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Show = "show";
        }
    }

    // INFO! Comments are only for auto-code-generator purpose.
    public partial class SpotTheDiffRectangleUiControl
    {
        protected ControlNode _greenRectangleStates;
    }

    // INFO! Comments are only for auto-code-generator purpose.
    partial class SpotTheDiffRectangleUiControl : UiControl, ISpotTheDiffFoundUiControl
    {
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public SpotTheDiffRectangleUiControl([NotNull] AbstractNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// Intro is simply the show event.
        /// </summary>
        public void SetIntroState()
        {
            GreenRectangleStates_Show();     
        }
        
        /// <summary>
        /// x and y are written directly as the state node's position, unlike the red cross, which
        /// subtracts half its size; width and height resize only the nine-patch. The first child of
        /// the first child of greenRectangleStates must be a NinePatchNode, otherwise the as cast
        /// yields null and the assignment throws.
        /// </summary>
        public void SetPosition(int x, int y, int width, int height)
        {
            _greenRectangleStates.TransformModel.PositionX = x;
            _greenRectangleStates.TransformModel.PositionY = y;
            (_greenRectangleStates.Children[0].Children[0] as NinePatchNode).NinePatchRenderer.Size =
                new Size(width, height);
        }

        /// <summary>
        /// The centre is taken from the state node, so it follows whatever SetPosition last
        /// applied.
        /// </summary>
        public Vector2D GetWorldCenterPosition()
        {
            return _greenRectangleStates.GetNodeCenter();
        }

        public void GreenRectangleStates_Empty()
        {
            _greenRectangleStates.StateMachine.SendEvent("empty");
        }
        public void GreenRectangleStates_Show()
        {
            _greenRectangleStates.StateMachine.SendEvent("show");
        }

        protected override void InitializeComponents()
        {
            _greenRectangleStates = _sceneObject.FindById<ControlNode>("greenRectangleStates");

            base.InitializeComponents();
        }
    }
}
