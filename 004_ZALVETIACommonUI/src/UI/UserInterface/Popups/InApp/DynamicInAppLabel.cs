/*
 * Shows a text label whose style scene is picked by filling the {0} in its resource path.
 * InitializeComponents finds the "styleStates" control and its "txtStyle" text node. SetPosition
 * measures the current text, so SetText should run first. It then moves the label so the given
 * point is its left edge, right edge or horizontal centre, and records the resulting rectangle in
 * Position. TryShowLabel sends "showText" for those three alignments and "hideText" for any other
 * value.
 */
using ZALVETIA.Common.UserInterface.Popups.InApp;
using Monosyne.Fsm;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.UInput;
using Monosyne.Utils;
using Slots.Common.API.Model.LobbyService.InApp;
using Slots.Common.Scene.Resources;
using Monosyne;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Popups.InApp
{
    [NotUniquePerMoment(10)]
    [DynamicSceneResource("DynamicInApp/Styles/style{0}.object",
        AsyncStates.MasterUi)]
    public class DynamicInAppLabel : UiControl
    {
        public static class States
        {
            public const string HideText = "hideText";
            public const string ShowText = "showText";
        }

        protected ControlNode _styleStates;

        protected BitmapTextNode _txtStyle;

        /// <summary>
        /// Holds the label's area as last set by SetPosition. For an alignment outside Left, Right
        /// and Center it keeps its previous value.
        /// </summary>
        public Rectangle Position{ get; private set; }

        public DynamicInAppLabel(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        public void SetText(string text)
        {
            _txtStyle.TextRenderer.Text = text;
        }

        public void SetPosition(Vector2D position, InAppLabelAlign alignment)
        {
            // Text bounds are truncated to whole pixels, so a width of 120.7 becomes 120.
            var size = new Size((int)_txtStyle.TextRenderer.TextBounds.Width, (int)_txtStyle.TextRenderer.TextBounds.Height);
            switch (alignment)
            {
                case InAppLabelAlign.Left:
                    var leftPos = position;
                    Position = new Rectangle(leftPos, size);
                    TransformModel.Position = leftPos;
                    break;

                case InAppLabelAlign.Right:
                    // The given point becomes the right edge: X 500 with width 120 puts the label
                    // at X 380.
                    var rightPos = new Vector2D(position.X - size.Width, position.Y);
                    Position = new Rectangle(rightPos, size);
                    TransformModel.Position = rightPos;
                    break;
                case InAppLabelAlign.Center:
                    // Integer division halves the width, so width 121 gives 60, and X 500 puts the
                    // label at X 440.
                    var centerPos = new Vector2D(position.X - size.Width / 2, position.Y);
                    Position = new Rectangle(centerPos, size);
                    TransformModel.Position = centerPos;
                    break;
            }
        }
        public void TryShowLabel(InAppLabelAlign alignment)
        {
            switch (alignment)
            {
                case InAppLabelAlign.Center:
                case InAppLabelAlign.Left:
                case InAppLabelAlign.Right:
                    StyleStates_ShowText();
                    break;
                // Any alignment value other than the three above hides the text.
                default:
                    StyleStates_HideText();
                    break;
            }
        }

        public void StyleStates_HideText()
        {
                _styleStates.StateMachine.SendEvent("hideText");
        }

        public void StyleStates_ShowText()
        {
                _styleStates.StateMachine.SendEvent("showText");
        }

        protected override void InitializeComponents()
        {
            _styleStates = _sceneObject.FindById<ControlNode>("styleStates");
            // The text node is searched only inside styleStates, and base initialization runs
            // after both fields are set.
            _txtStyle = _styleStates.FindById< BitmapTextNode>("txtStyle");
            base.InitializeComponents();
        }
    }
}
