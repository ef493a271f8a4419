/*
 * Wraps the tournaments toaster scene object: it looks up its nodes by id, turns clicks on its get
 * button and two score buttons into the public OnBtnGetClick and OnBtnScoreClick events, and
 * drives the toaster's state machines by sending the string events from the nested States class.
 * The four Set...State methods are named entry points that each forward to one toaster state
 * event. Subscriptions made in OnInitialize are removed in Dispose, and both dereference button
 * fields that only InitializeComponents assigns.
 */
using System;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Models;
using Monosyne.Content;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar.Tournaments
{
    [SceneResource("Tournaments/TournamentsWidgetPopup/tournamentsToaster.object")]
    public class TournamentsWidgetToasterUiControl : UiControl
    {
        /// <summary>
        /// Found directly under the scene root, not under the toaster states node like the other
        /// buttons; only BtnFake_Up uses it here.
        /// </summary>
        protected ButtonNode      _btnFake;
        protected ControlNode     _toasterStates;
        protected ButtonNode      _toasterBtnGet;
        protected ButtonNode      _btnScoresT;
        protected ButtonNode      _btnScoresL;
        protected ContainerNode   _iconHolder;

        /// <summary>
        /// Raised once per click of the get button; the null-conditional invoke means a click with
        /// no subscribers does nothing.
        /// </summary>
        public event Action OnBtnGetClick;
        /// <summary>
        /// Shared by both score buttons, so subscribers cannot tell which of the two was clicked.
        /// </summary>
        public event Action OnBtnScoreClick;

        public TournamentsWidgetToasterUiControl(AbstractNode rootNode) : base(rootNode) {}

        protected override void OnInitialize() {
            base.OnInitialize();
            _toasterBtnGet.Clicked                      += OnBtnGetClicked;
            _btnScoresL.Clicked                         += OnScoresClicked;
            _btnScoresT.Clicked                         += OnScoresClicked;
        }

        /// <summary>
        /// A null icon leaves whatever the holder already shows in place; otherwise the icon is
        /// handed to the holder inside the get button through SetSingleChild.
        /// </summary>
        public void SetIcon(WebImageNode icon)
        {
            if(icon != null)
                _iconHolder.SetSingleChild(icon);
        }

        public void BtnFake_Up() 
        {
            _btnFake.StateMachine.SendEvent(States.Up);
        }
        public void ToasterStates_PrizeUpdated() 
        {
            _toasterStates.StateMachine.SendEvent(States.PrizeUpdated);
        }
        public void ToasterStates_WinPoints() 
        {
            _toasterStates.StateMachine.SendEvent(States.WinPoints);
        }
        public void ToasterStates_WinRewards() 
        {
            _toasterStates.StateMachine.SendEvent(States.WinRewards);
        }
        public void ToasterStates_Ended() 
        {
            _toasterStates.StateMachine.SendEvent(States.Ended);
        }
        public void ToasterStates_Missed() 
        {
            _toasterStates.StateMachine.SendEvent(States.Missed);
        }
        public void ToasterBtnGet_Up() 
        {
            _toasterBtnGet.StateMachine.SendEvent(States.Up);
        }
        public void BtnScoresT_Up() 
        {
            _btnScoresT.StateMachine.SendEvent(States.Up);
        }
        public void BtnScoresL_Up() 
        {
            _btnScoresL.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Threshold maps to the winPoints event, active to winRewards, threshold-not-passed to
        /// missed and time-is-over to ended; changing a mapping here changes the toaster look for
        /// every caller.
        /// </summary>
        public void SetThresholdState()
        {
            ToasterStates_WinPoints();
        }

        public void SetActiveState()
        {
            ToasterStates_WinRewards();
        }

        public void SetThresholdNotPassedState()
        {
            ToasterStates_Missed();
        }

        public void SetTimeIsOverState()
        {
            ToasterStates_Ended();
        }

        private void OnBtnGetClicked()
        {
            OnBtnGetClick?.Invoke();
        }

        private void OnScoresClicked()
        {
            OnBtnScoreClick?.Invoke();
        }

        protected override void Dispose(bool disposing)
        {
            // Removes exactly the handlers added in OnInitialize, so after disposal the buttons no
            // longer raise this control's events.
            _toasterBtnGet.Clicked                      -= OnBtnGetClicked;
            _btnScoresL.Clicked                         -= OnScoresClicked;
            _btnScoresT.Clicked                         -= OnScoresClicked;
            base.Dispose(disposing);
        }
        protected override void InitializeComponents() {
            // Lookup order matters: the three buttons are searched inside toasterStates and the
            // icon holder inside toasterBtnGet, so those parents must be found first.
            _btnFake                        = _sceneObject.FindById<ButtonNode>("btnFake");
            _toasterStates                  = _sceneObject.FindById<ControlNode>("toasterStates");
            _toasterBtnGet                  = _toasterStates.FindById<ButtonNode>("toasterBtnGet");
            _btnScoresT                     = _toasterStates.FindById<ButtonNode>("btnScoresT");
            _btnScoresL                     = _toasterStates.FindById<ButtonNode>("btnScoresL");
            _iconHolder                     = _toasterBtnGet.FindById<ContainerNode>("iconHolder");
            base.InitializeComponents();
        }
        /// <summary>
        /// Event names sent to the node state machines; each string must match an event name in the
        /// loaded scene object for the transition to take place.
        /// </summary>
        public static class States {
            public const String Up = "up";
            public const String PrizeUpdated = "prizeUpdated";
            public const String WinPoints = "winPoints";
            public const String WinRewards = "winRewards";
            public const String Ended = "ended";
            public const String Missed = "missed";
        }
    }
}
