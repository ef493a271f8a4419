/*
 * Wraps the user-center icon scene as a BaseIconUiControl, supplying the button, overlay holder
 * and icon holder nodes the base class asks for and mapping its abstract icon and text operations
 * onto two state-machine nodes. Icon state changes send event strings to the iconStates node, text
 * style changes send them to the textStates node, and the label is written to both the normal and
 * italic text nodes. All nodes are resolved in InitializeComponents, which must run before any of
 * these methods.
 */
namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.UserCenter.UserCenterIcon
{
    using Monosyne;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;
    using SmartContent;

    [NotUniquePerMoment(10)]
    [SceneResource(@"LobbyCustomization/UserCenterIcon/userCenterIcon.object")]
    public class UserCenterIconUiControl : BaseIconUiControl
    {
        public static class States
        {
            public const string Active = "active";
            public const string Unactive = "unactive";
            public const string Disabled = "disabled";
            public const string Normal = "normal";
            public const string Italic = "italic";
            public const string Up = "up";
        }

        protected ControlNode _iconStates = null!;
        protected ControlNode _textStates = null!;
        protected ControlNode _generalHolder = null!;
        protected ButtonNode _userCenterBtn = null!;
        protected ColorCorrectionNode _activeHolder = null!;
        protected MultilineBitmapTextNode _normal = null!;
        protected MultilineBitmapTextNode _italic = null!;

        protected override ButtonNode IconButtonNode => _userCenterBtn;
        public override ContainerNode OverlaysHolderNode => _generalHolder;
        public override ContainerNode IconHolderNode => _activeHolder;

        public UserCenterIconUiControl(BoundsLayoutElementNode rootNode) : base(rootNode) { }

        /// <summary>
        /// Writes the same string to both text nodes, so a later switch between normal and italic
        /// keeps the label without rewriting it.
        /// </summary>
        public override void SetIconText(string featureName)
        {
            _normal.TextRenderer.Text = featureName;
            _italic.TextRenderer.Text = featureName;
        }

        public override void SetTextState(string stateName)
        {
            // The cases use nameof, so they match the member names "Italic" and "Normal", not the
            // event values "italic" and "normal"; for example SetTextState("italic") falls to the
            // default and selects the normal style, and a null or unknown name does the same.
            switch (stateName)
            {
                case nameof(States.Italic):
                    TextStates_Italic();
                    break;
                case nameof(States.Normal):
                default:
                    TextStates_Normal();
                    break;
            }
        }

        public override void SetIconActive() => IconStates_Active();
        public override void SetIconInactive() => IconStates_Unactive();
        public override void SetIconDisabled() => IconStates_Disabled();

        #region generated ui control methods
        public void IconStates_Active() { _iconStates.StateMachine.SendEvent(States.Active); }
        public void IconStates_Unactive() { _iconStates.StateMachine.SendEvent(States.Unactive); }
        public void IconStates_Disabled() { _iconStates.StateMachine.SendEvent(States.Disabled); }
        public void TextStates_Normal() { _textStates.StateMachine.SendEvent(States.Normal); }
        public void TextStates_Italic() { _textStates.StateMachine.SendEvent(States.Italic); }
        public void UserCenterBtn_Up() { _userCenterBtn.StateMachine.SendEvent(States.Up); }

        protected override void InitializeComponents()
        {
            _iconStates = _sceneObject.FindById<ControlNode>("iconStates");
            _textStates = _sceneObject.FindById<ControlNode>("textStates");
            _generalHolder = _sceneObject.FindById<ControlNode>("generalHolder");
            _userCenterBtn = _sceneObject.FindById<ButtonNode>("userCenterBtn");
            // These three lookups search inside iconStates and textStates, so those two parents
            // must be assigned on the lines above first.
            _activeHolder = _iconStates.FindById<ColorCorrectionNode>("activeHolder");
            _normal = _textStates.FindById<MultilineBitmapTextNode>("normal");
            _italic = _textStates.FindById<MultilineBitmapTextNode>("italic");

            base.InitializeComponents();
        }
        #endregion
    }
}
