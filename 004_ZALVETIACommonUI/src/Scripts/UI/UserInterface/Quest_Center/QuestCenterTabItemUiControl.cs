/*
 * Represents one tab of the quest center popup as a layout element whose scene file is chosen
 * through a dynamic resource path. It forwards the tab button's click as Clicked and turns show,
 * hide, activate and deactivate requests into events on two state machines: _tab for visibility
 * and _tabBtn for the active look. The visibility methods check the current state first, so
 * repeated calls send no duplicate events.
 */
using System;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter
{
    [DynamicSceneResource("QuestCenter/MainPopup/{Binge}Tab.object", AsyncStates.Optional)]
    [NotUniquePerMoment(4)]
    public class QuestCenterTabItemUiControl : LayoutElementUiControl
    {
        #region Protected Fields

        protected ControlNode _tab;
        protected ButtonNode _tabBtn;

        #endregion

        /// <summary>
        /// Raised on each click of _tabBtn; the lambda reads the field at click time, so late
        /// subscribers are included.
        /// </summary>
        public event Action Clicked;

        public QuestCenterTabItemUiControl(BoundsLayoutElementNode rootNode)
            : base(rootNode)
        { }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _tabBtn.Clicked += () =>
            {
                Clicked?.Invoke();
            };
        }

        /// <summary>
        /// Activate and Deactivate send only the intro and outro events; the up_active and
        /// up_inactive events are not sent from here.
        /// </summary>
        public void Activate()
        {
            TabBtn_UpActiveIntro();
        }

        public void Deactivate()
        {
            TabBtn_UpActiveOutro();
        }

        public void HideButton()
        {
            // Sends empty only when the tab is not already in that state, so HideButton can be
            // called repeatedly.
            if (!_tab.IsInState(States.Empty))
            {
                Tab_Empty();
            }
        }

        public void ShowButton()
        {
            // Either the show state or the shown state counts as already visible; Show is sent
            // only from any other state, such as empty.
            if (!_tab.IsInState(States.Shown)
                && !_tab.IsInState(States.Show))
            {
                Tab_Show();
            }
        }

        #region Generated STATEMACHINE Methods

        #region Public API

        public static class States
        {
            public const string Show = "show";
            public const string Shown = "shown";
            public const string Empty = "empty";
            public const string UpInactive = "up_inactive";
            public const string UpActiveIntro = "up_activeIntro";
            public const string UpActive = "up_active";
            public const string UpActiveOutro = "up_activeOutro";
            public const string Up = "up";
        }

        public void Tab_Show()
        {
            _tab.StateMachine.SendEvent(States.Show);
        }

        public void Tab_Shown()
        {
            _tab.StateMachine.SendEvent(States.Shown);
        }

        public void Tab_Empty()
        {
            _tab.StateMachine.SendEvent(States.Empty);
        }

        public void TabBtn_UpInactive()
        {
            _tabBtn.StateMachine.SendEvent(States.UpInactive);
        }

        public void TabBtn_UpActiveIntro()
        {
            _tabBtn.StateMachine.SendEvent(States.UpActiveIntro);
        }

        public void TabBtn_UpActive()
        {
            _tabBtn.StateMachine.SendEvent(States.UpActive);
        }

        public void TabBtn_UpActiveOutro()
        {
            _tabBtn.StateMachine.SendEvent(States.UpActiveOutro);
        }

        public void TabBtn_Up()
        {
            _tabBtn.StateMachine.SendEvent(States.Up);
        }

        #endregion

        #region Protected Methods

        protected override void InitializeComponents()
        {
            this._tab = _sceneObject.FindById<ControlNode>("tab");
            // The button lives under _tab, which must be found first.
            this._tabBtn = _tab.FindById<ButtonNode>("tabBtn");
            base.InitializeComponents();
        }

        #endregion

        #endregion
    }
}
