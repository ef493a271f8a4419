/*
 * Wraps the last regular chapter completion popup, which shows how many chapters were completed
 * next to a reward formula layout and a character holder. InitializeComponents resolves the nodes.
 * The two chapter texts are looked up inside the chapterAmount group, not the whole popup, so that
 * group has to be found first. OnInitialize routes the collect button's click to
 * ClosePopupRequested, and the state methods send States strings to the popup and collect button
 * state machines.
 */
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.Palace.Popups
{
    [DynamicSceneResource("Palace/CompletePopups/palaceLastRegularCompletePopup.object")]
    public class PalaceLastRegularChapterCompletePopupUiControl : PalaceChapterCompletionPopupBase
    {
        public ContainerNode CharacterHolder => _spineAnimationHolder;
        public override ContainerNode FlyingCoinsAnimationHolder => _coinsAnimationHolder;
        public LinearLayoutGroupNode RewardFormulaHolder => _prizeLine;

        public PalaceLastRegularChapterCompletePopupUiControl(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _collectBtn.Clicked += FireClosePopupRequested;
        }

        public void SetCompletedChaptersAmount(int completedChaptersAmount)
        {
            // These texts are set through TextLineRenderer, while the other completion popups use
            // TextRenderer.
            _chapterAmountTxt.TextLineRenderer.Text = completedChaptersAmount.ToString();

            // Only counts above 1 get the plural. A count of 3 gives "3" and "Chapters", while 1,
            // 0 and negative values all give "Chapter".
            _chapterTxt.TextLineRenderer.Text = completedChaptersAmount > 1 ? "Chapters" : "Chapter";
        }

        public void Popup_Show()
        {
            _popup.StateMachine.SendEvent(States.Show);
        }

        public void Popup_Hide()
        {
            _popup.StateMachine.SendEvent(States.Hide);
        }

        public void CollectBtn_Up()
        {
            _collectBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _prizeLine = _popup.FindById<LinearLayoutGroupNode>("prizeLine");
            _collectBtn = _popup.FindById<ButtonNode>("collectBtn");
            _chapterAmount = _popup.FindById<LinearLayoutGroupNode>("chapterAmount");
            _spineAnimationHolder = _popup.FindById<ContainerNode>("spineAnimationHolder");
            _coinsAnimationHolder = _popup.FindById<ContainerNode>("coinsAnimationHolder");
            // _chapterAmount must already be assigned here, because these two lookups search only
            // its subtree.
            _chapterTxt = _chapterAmount.FindById<BitmapTextNode>("chapterTxt");
            _chapterAmountTxt = _chapterAmount.FindById<BitmapTextNode>("chapterAmountTxt");
            base.InitializeComponents();
        }

        protected ControlNode _popup;
        protected LinearLayoutGroupNode _prizeLine;
        protected ButtonNode _collectBtn;
        protected LinearLayoutGroupNode _chapterAmount;
        protected ContainerNode _spineAnimationHolder;
        protected ContainerNode _coinsAnimationHolder;
        protected BitmapTextNode _chapterTxt;
        protected BitmapTextNode _chapterAmountTxt;
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
        }
    }
}
