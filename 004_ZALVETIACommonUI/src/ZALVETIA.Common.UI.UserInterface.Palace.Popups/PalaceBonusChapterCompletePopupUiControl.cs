/*
 * Wraps the bonus chapter completion popup scene. InitializeComponents looks up the popup control,
 * the coin text, the OK button and the coin animation holder, and OnInitialize turns an OK click
 * into the base class's close request. Callers set the reward text and drive the popup and button
 * state machines through the event methods, each of which sends one States string.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.Palace.Popups
{
    [DynamicSceneResource("Palace/CompletePopups/palaceBonusCompletePopup.object")]
    public class PalaceBonusChapterCompletePopupUiControl : PalaceChapterCompletionPopupBase
    {
        public override ContainerNode FlyingCoinsAnimationHolder => _coinsAnimationHolder;

        public PalaceBonusChapterCompletePopupUiControl(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Needs InitializeComponents to have filled _okBtn first. A click only raises
            // ClosePopupRequested and leaves the actual hiding to whoever handles that event.
            _okBtn.Clicked += FireClosePopupRequested;
        }

        public void SetCoinsSingleReward(double amount)
        {
            // The amount is formatted by the ToCommaSeparatedString extension before it is shown.
            _coinsText.TextRenderer.Text = amount.ToCommaSeparatedString();
        }

        public void Popup_Show()
        {
            _popup.StateMachine.SendEvent(States.Show);
        }

        public void Popup_Hide()
        {
            _popup.StateMachine.SendEvent(States.Hide);
        }

        public void OkBtn_Up()
        {
            _okBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _coinsText = _popup.FindById<BitmapTextNode>("coinsText");
            _okBtn = _popup.FindById<ButtonNode>("OkBtn");
            _coinsAnimationHolder = _popup.FindById<ContainerNode>("coinsAnimationHolder");
            base.InitializeComponents();
        }

        protected ControlNode _popup;
        protected BitmapTextNode _coinsText;
        protected ButtonNode _okBtn;
        protected ContainerNode _coinsAnimationHolder;
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
        }
    }
}
