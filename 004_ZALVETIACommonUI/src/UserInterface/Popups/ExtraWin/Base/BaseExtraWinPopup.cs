/*
 * Base popup for big-win announcements, docked as a footer in portrait, which closes itself once
 * its animation enters the "static" state. On initialize it resets the root state machine with
 * "empty" and hooks Close to the end of that state's enter action; subclasses then post "show" and
 * fill in the win amount.
 */
using Slots.Common.StagesBase;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin
{
    public class BaseExtraWinPopup : PopupV3Layout<Unit>
    {

        public override OrientationInPortrait OrientationInPortrait => OrientationInPortrait.Footer;

        public BaseExtraWinPopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            var node = (ControlNode)_sceneObject;
            node.PostStateMachineEvent("empty");

            // hide after animation end
            var stateHide = node.StateMachine.FindStateById<AbstractState>("static");
            EventUtils.SubscribeFireOnceEvent(
                a => stateHide.EnterAction.Done += a,
                a => stateHide.EnterAction.Done -= a,
                Close);
        }

        public virtual void SetWinAmount(long winAmount)
        {
            var totalWinAmount = _sceneObject.FindById<BitmapTextNode>("totalwin_text");
            if (totalWinAmount != null)
            {
                // A scene without "totalwin_text" leaves the amount unshown and raises no error.
                totalWinAmount.TextRenderer.Text = winAmount.ToCommaSeparatedString();
            }
        }
    }
}
