/*
 * Wraps the design chapter completion popup scene, which adds a chapter-specific text and a
 * character holder to the coin reward layout. The node lookups in InitializeComponents fill the
 * fields that OnInitialize and the setters use, and an OK click becomes the base class's close
 * request. Show, hide and button states are driven by sending States strings to the matching state
 * machines.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.Palace.Popups
{
    [DynamicSceneResource("Palace/CompletePopups/palaceDesignCompletePopup.object")]
    public class PalaceDesignChapterCompletePopupUiControl : PalaceChapterCompletionPopupBase
    {
        /// <summary>
        /// Exposes the spineAnimationHolder node so a caller can attach the character display to
        /// it.
        /// </summary>
        public ContainerNode CharacterHolder => _spineAnimationHolder;
        public override ContainerNode FlyingCoinsAnimationHolder => _coinsAnimationHolder;

        public PalaceDesignChapterCompletePopupUiControl(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Relies on _okBtn having been set by InitializeComponents. The click only raises
            // ClosePopupRequested and does not hide the popup.
            _okBtn.Clicked += FireClosePopupRequested;
        }

        public void SetCompleteChapterText(string text)
        {
            // The text is shown exactly as given, with no formatting.
            _chapterSpecificTxt.TextRenderer.Text = text;
        }

        public void SetCoinsSingleReward(double amount)
        {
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
            _chapterSpecificTxt = _popup.FindById<BitmapTextNode>("chapterSpecificTxt");
            _okBtn = _popup.FindById<ButtonNode>("OkBtn");
            _spineAnimationHolder = _popup.FindById<ContainerNode>("spineAnimationHolder");
            _coinsText = _popup.FindById<BitmapTextNode>("coinsText");
            _coinsAnimationHolder = _popup.FindById<ContainerNode>("coinsAnimationHolder");
            base.InitializeComponents();
        }

        protected ControlNode _popup;
        protected BitmapTextNode _chapterSpecificTxt;
        protected ButtonNode _okBtn;
        protected ContainerNode _spineAnimationHolder;
        protected BitmapTextNode _coinsText;
        protected ContainerNode _coinsAnimationHolder;
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
        }
    }
}
