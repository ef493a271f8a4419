/*
 * Drives a multi-page wheel popup scene through a screen state machine for show and hide, a page
 * machine choosing the visible page, and a sound machine. It also turns the layout's back
 * navigation into its own OnClosed event. The handler is attached in OnInitialize and detached in
 * OnDeinitialize, and InitializeComponents must resolve the nodes before any state method is
 * called.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;
using System;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame.Bonus326
{
    [DynamicSceneResource("SlotBonuses/BonusWheel{326}/wheelPopup.object")]
    public class Bonus326WheelPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Default, Show and Hide go to screenStates, the Page values to pages, and Off and On to
        /// startSound.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Page0 = "page0";
            public const string Page1 = "page1";
            public const string Page2 = "page2";
            public const string Off = "off";
            public const string On = "on";
        }

        protected ControlNode _screenStates;
        protected ControlNode _pages;
        protected ControlNode _startSound;
        
        /// <summary>
        /// Raised whenever OnNavigatedBack fires while the popup is initialized.
        /// </summary>
        public event Action OnClosed;

        public Bonus326WheelPopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Each initialize adds one handler, which the deinitialize below removes. Without that
            // removal, a second initialize would attach it twice and raise OnClosed twice per back
            // navigation.
            OnNavigatedBack += OnPopupClosed;
        }

        protected override void OnDeinitialize()
        {
            OnNavigatedBack -= OnPopupClosed;
            base.OnDeinitialize();
        }
        /// <summary>
        /// The string is sent unchanged as the event name, so it should be one of the page
        /// constants, e.g. States.Page1 ("page1").
        /// </summary>
        public void SetPopupToShow(string pageNumber)
        {
            _pages.PostStateMachineEvent(pageNumber);
        }

        public Task ShowPopup()
        {
            return _screenStates.PostStateMachineEventAsync(States.Show);
        }

        public Task ClosePopup()
        {
            return _screenStates.PostStateMachineEventAsync(States.Hide);
        }

        private void OnPopupClosed()
        {
            // With no subscribers, the null-conditional call does nothing.
            OnClosed?.Invoke();
        }

        public void ScreenStates_Default()
        {
            _screenStates.StateMachine.SendEvent(States.Default);
        }

        public void ScreenStates_Show()
        {
            _screenStates.StateMachine.SendEvent(States.Show);
        }

        public void ScreenStates_Hide()
        {
            _screenStates.StateMachine.SendEvent(States.Hide);
        }

        public void Pages_Default()
        {
            _pages.StateMachine.SendEvent(States.Default);
        }

        public void Pages_Page0()
        {
            _pages.StateMachine.SendEvent(States.Page0);
        }

        public void Pages_Page1()
        {
            _pages.StateMachine.SendEvent(States.Page1);
        }

        public void Pages_Page2()
        {
            _pages.StateMachine.SendEvent(States.Page2);
        }

        public void StartSound_Off()
        {
            _startSound.StateMachine.SendEvent(States.Off);
        }

        public void StartSound_On()
        {
            _startSound.StateMachine.SendEvent(States.On);
        }

        /// <summary>
        /// The pages and startSound nodes are looked up under screenStates, so screenStates has to
        /// be found first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _screenStates = _sceneObject.FindById<ControlNode>("screenStates");
            _pages = _screenStates.FindById<ControlNode>("pages");
            _startSound = _screenStates.FindById<ControlNode>("startSound");
            base.InitializeComponents();
        }
    }
}
