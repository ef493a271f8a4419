/*
 * Wraps the tooltip scene object that shows a level value. InitializeComponents finds the tooltip
 * control and its level text node. Show and Hide then send named events to the tooltip's state
 * machine, and SetLevel replaces the text.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.SkinSpin
{
    [SceneResource("FooterInSlot/FooterInSlot/skinBtnTooltip.object", AsyncStates.Preload)]
    public class SkinSpinTooltipUiControl : UiControl
    {
        /// <summary>
        /// These are the tooltip's state-machine event names. The send methods below pass the same
        /// literal strings rather than these constants, so a rename must change both places.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Show = "show";
            public const string Hide = "hide";
        }

        protected ControlNode _skinBtnTooltip;

        protected BitmapTextNode _levelAmount;

        public SkinSpinTooltipUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void Show()
        {
            SkinBtnTooltip_Show();
        }

        public void Hide()
        {
            SkinBtnTooltip_Hide();
        }

        public void SetLevel(string level)
        {
            // The string is shown as given, with no formatting. This throws NullReferenceException
            // if InitializeComponents has not filled _levelAmount yet.
            _levelAmount.TextRenderer.Text = level;
        }

        public void SkinBtnTooltip_Empty() => _skinBtnTooltip.StateMachine.SendEvent("empty");

        public void SkinBtnTooltip_Show() => _skinBtnTooltip.StateMachine.SendEvent("show");

        public void SkinBtnTooltip_Hide() => _skinBtnTooltip.StateMachine.SendEvent("hide");

        protected override void InitializeComponents()
        {
            _skinBtnTooltip = _sceneObject.FindById<ControlNode>("skinBtnTooltip");
            // The level text is searched only under the tooltip node, so _skinBtnTooltip must be
            // resolved first.
            _levelAmount = _skinBtnTooltip.FindById<BitmapTextNode>("levelAmount");

            base.InitializeComponents();
        }
    }
}
