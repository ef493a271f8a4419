/*
 * Shows the tournaments score popup, a layout whose result type is Unit, with a holder node that
 * other code can fill. On initialization it starts the background show animation. It then listens
 * for the background machine's "backgroundShow" event to raise IntroAnimationFinished. Node fields
 * are bound in InitializeComponents, which calls base InitializeComponents after all three are
 * set.
 */
using System;
using Monosyne;
using Monosyne.Events.Filters;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Tournaments
{
    [SceneResource("Tournaments/TournamentsWidgetPopup/tournamentsWidgetPopup.object")]
    public class TournamentsScoreUpdatePopup : PopupV3Layout<Unit>
    {
        #region states

        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
        }

        #endregion
        
        public event Action IntroAnimationFinished;
        
        #region component nodes
        
        protected ControlNode _backgroundMachine;
        protected ControlNode _twtHolder;
        protected ButtonNode _btnFake;

        #endregion
        
        /// <summary>
        /// The ControlNode field is returned as a ContainerNode, which compiles only because
        /// ControlNode converts to ContainerNode.
        /// </summary>
        public ContainerNode WidgetHolder => _twtHolder;

        public TournamentsScoreUpdatePopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            BackgroundMachine_Show();

            // Clearing first leaves this as the only filter on the node. The handler reads
            // IntroAnimationFinished when the event arrives, so subscribers added after
            // initialization still hear it.
            _backgroundMachine.EventFilters.Clear();
            _backgroundMachine.EventFilters.Add(new EventFilterByEventName("backgroundShow", () => { IntroAnimationFinished?.Invoke(); }));
        }

        #region states API

        public void BackgroundMachine_Default() => _backgroundMachine.StateMachine.SendEvent("default");
        public void BackgroundMachine_Show() => _backgroundMachine.StateMachine.SendEvent("show");
        public void BackgroundMachine_Hide() => _backgroundMachine.StateMachine.SendEvent("hide");
        public void BtnFake_Up() => _btnFake.StateMachine.SendEvent("up");

        #endregion
        
        protected override void InitializeComponents()
        {
            _backgroundMachine = _sceneObject.FindById<ControlNode>("backgroundMachine");
            _twtHolder = _sceneObject.FindById<ControlNode>("twtHolder");
            _btnFake = _sceneObject.FindById<ButtonNode>("btnFake");

            base.InitializeComponents();
        }
    }
}
