/*
 * Runs the palace welcome bonus dialog, a multi-page scene whose resource path contains a
 * FirstWelcome placeholder. OnInitialize counts the pages from the children of the page state
 * machine. It hooks the next button to advance through the pages by posting the page number as a
 * state event, and makes the start button close the dialog with Unit.Nothing. SetCoinsAmount fills
 * in the bonus amount with comma-grouped formatting.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Palace.Popups
{
    [DynamicSceneResource("Palace/WelcomeDialog/scene{FirstWelcome}.object")]
    public class PalaceWelcomeBonusDialogUiControl : PopupV3Layout<Unit>
    {

        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string N1 = "1";
            public const string N2 = "2";
            public const string N3 = "3";
            public const string N4 = "4";
            public const string Up = "up";
            public const string Dis = "dis";
        }
        /// <summary>
        /// 1-based; starts at 1 so the first Next click posts "2".
        /// </summary>
        private int _currentPageNumber = 1;
        private int _pageCount;

        #region Nodes

        protected ControlNode _contentStates;

        protected ControlNode _pageStates;

        protected ButtonNode _nextBtn;

        protected BitmapTextNode _coinsText;

        protected ButtonNode _startBtn;

        #endregion

        public PalaceWelcomeBonusDialogUiControl(ContainerNode node) : base(node)
        {

        }

        public void SetCoinsAmount(double amount)
        {
            _coinsText.TextRenderer.Text = amount.ToCommaSeparatedString();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Read after base.OnInitialize from the state machine's children, so the page limit
            // follows the scene rather than the four N constants.
            _pageCount = _pageStates.StateMachine.Children.Count;
            _nextBtn.Clicked += NextPage;
            _startBtn.Clicked += () => Close(Unit.Nothing);
        }

        /// <summary>
        /// Page numbers double as state ids. Example with 3 pages: two clicks post "2" and "3". The
        /// third click raises the counter to 4, which is past _pageCount, so nothing is posted, and
        /// the counter keeps growing on further clicks.
        /// </summary>
        private void NextPage()
        {
            _currentPageNumber++;
            if (_currentPageNumber > _pageCount) return;
            _pageStates.PostStateMachineEvent(_currentPageNumber.ToString());
        }

        public void ContentStates_Show()
        {
            _contentStates.StateMachine.SendEvent("show");
        }

        public void ContentStates_Hide()
        {
            _contentStates.StateMachine.SendEvent("hide");
        }

        public void PageStates_1()
        {
            _pageStates.StateMachine.SendEvent("1");
        }

        public void PageStates_2()
        {
            _pageStates.StateMachine.SendEvent("2");
        }

        public void PageStates_3()
        {
            _pageStates.StateMachine.SendEvent("3");
        }

        public void PageStates_4()
        {
            _pageStates.StateMachine.SendEvent("4");
        }

        public void NextBtn_Up()
        {
            _nextBtn.StateMachine.SendEvent("up");
        }

        public void NextBtn_Dis()
        {
            _nextBtn.StateMachine.SendEvent("dis");
        }

        public void StartBtn_Up()
        {
            _startBtn.StateMachine.SendEvent("up");
        }

        public void StartBtn_Dis()
        {
            _startBtn.StateMachine.SendEvent("dis");
        }

        protected override void InitializeComponents()
        {
            _contentStates = _sceneObject.FindById<ControlNode>("contentStates");
            _pageStates = _contentStates.FindById<ControlNode>("pageStates");
            // The buttons and coins text are searched under pageStates, so it must be resolved
            // first.
            _nextBtn = _pageStates.FindById<ButtonNode>("nextBtn");
            _coinsText = _pageStates.FindById<BitmapTextNode>("coinsText");
            _startBtn = _pageStates.FindById<ButtonNode>("startBtn");

            base.InitializeComponents();
        }
    }
}
