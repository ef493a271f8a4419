/*
 * Popup that shows a jackpot total win and reports closing through a single OnClosed event.
 * InitializeComponents resolves the page, back button and total-win text nodes by id from the
 * scene object. OnInitialize routes both back-button clicks and back navigation to one handler,
 * and OnDeinitialize detaches both. SetTotalWin writes the formatted amount into the text node.
 * The Page_* and BackButton_Up methods send named events to the page and back-button state
 * machines.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.FSM;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using System;

namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame.Bonus277
{
    [DynamicSceneResource("SlotBonuses/Bonus{277}/jackpotPopup.object")]
    public class Bonus277FinalJackpotPopup : PopupV3Layout<Unit>
    {
        #region States
        /// <summary>
        /// String names passed to SendEvent by the methods below. The five *Txt names go to the
        /// page's state machine and Up goes to the back button's.
        /// </summary>
        public static class States
        {
            #region Variables
            public const string MiniTxt = "mini_txt";
            public const string MinorTxt = "minor_txt";
            public const string MajorTxt = "major_txt";
            public const string GrandTxt = "grand_txt";
            public const string MegaTxt = "mega_txt";
            public const string Up = "up";
            #endregion
        }
        #endregion

        #region Components
        protected ControlNode _page;
        protected ButtonNode _back_button;
        protected BitmapTextNode _totalWin_text;
        #endregion

        public Bonus277FinalJackpotPopup(ContainerNode node) : base(node)
        {
        }

        public event Action OnClosed;

        /// <summary>
        /// Both the button click and back navigation call OnPopupClosed, so either one raises
        /// OnClosed.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _back_button.Clicked += OnPopupClosed;
            OnNavigatedBack += OnPopupClosed;
        }

        /// <summary>
        /// Removes exactly the two subscriptions added in OnInitialize before base teardown, so a
        /// later click or back navigation no longer raises OnClosed.
        /// </summary>
        protected override void OnDeinitialize()
        {
            OnNavigatedBack -= OnPopupClosed;
            _back_button.Clicked -= OnPopupClosed;
            base.OnDeinitialize();
        }

        /// <summary>
        /// Needs _totalWin_text, which InitializeComponents assigns. For example, 12345.0 is shown
        /// in the comma-separated form produced by ToCommaSeparatedString.
        /// </summary>
        public void SetTotalWin(double value) => _totalWin_text.TextRenderer.Text = value.ToCommaSeparatedString();

        /// <summary>
        /// With no subscriber the null-conditional call does nothing.
        /// </summary>
        private void OnPopupClosed() => OnClosed?.Invoke();

        #region Eventsf

        public void Page_MiniTxt() => _page.StateMachine.SendEvent(States.MiniTxt);
        public void Page_MinorTxt() => _page.StateMachine.SendEvent(States.MinorTxt);
        public void Page_MajorTxt() => _page.StateMachine.SendEvent(States.MajorTxt);
        public void Page_GrandTxt() => _page.StateMachine.SendEvent(States.GrandTxt);
        public void Page_MegaTxt() => _page.StateMachine.SendEvent(States.MegaTxt);
        public void BackButton_Up() => _back_button.StateMachine.SendEvent(States.Up);
        #endregion

        #region SceneObject

        /// <summary>
        /// Fills the component fields from scene ids before the base initialization runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _page = _sceneObject.FindById<ControlNode>("page");
            _back_button = _sceneObject.FindById<ButtonNode>("back_button");
            _totalWin_text = _sceneObject.FindById<BitmapTextNode>("totalWin_text");
            base.InitializeComponents();
        }
        #endregion
    }
}
