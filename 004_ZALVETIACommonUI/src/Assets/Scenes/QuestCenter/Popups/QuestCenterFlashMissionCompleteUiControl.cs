/*
 * Wraps a preloaded popup scene built around one state-machine node that holds a rewards layout
 * group and a bar holder, and exposes both holders so callers can fill them. Visibility is driven
 * by sending "show", "static", "hide" or "empty" to that single machine. Each event can be sent
 * fire-and-forget, and all but "empty" also have Task-returning variants.
 */
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.Popups
{
    [SceneResource("QuestCenter/RewardPopups/flashPopup.object", AsyncStates.Preloaded)]
    public class QuestCenterFlashMissionCompleteUiControl : Slots.Common.Screen.UiControl
    {
        #region Scene components

        #region Declaration of scene components

        protected ControlNode _flashPopupStates;
        /// <summary>
        /// Declared before its backing field and returns null until InitializeComponents has run.
        /// </summary>
        public LinearLayoutGroupNode RewardContainer => _rewardsContainer;

        public ContainerNode MiniBingeBarHolder => _pBarHolder;

        protected LinearLayoutGroupNode _rewardsContainer;
        protected ContainerNode _pBarHolder;

        #endregion


        public static class States
        {
            public const string Empty = "empty";
            public const string Show = "show";
            public const string Static = "static";
            public const string Hide = "hide";
        }

        #region Scene components state machine API

        public void FlashPopupStates_Empty()
        {
            _flashPopupStates.StateMachine.SendEvent("empty");
        }
        public void FlashPopupStates_Show()
        {
            _flashPopupStates.StateMachine.SendEvent("show");
        }
        public void FlashPopupStates_Static()
        {
            _flashPopupStates.StateMachine.SendEvent("static");
        }
        public void FlashPopupStates_Hide()
        {
            _flashPopupStates.StateMachine.SendEvent("hide");
        }
        /// <summary>
        /// Unlike the void senders above, these return the Task from PostStateMachineEventAsync so
        /// callers can await the posted event; the token defaults to none, and "empty" has no async
        /// variant.
        /// </summary>
        public Task FlashPopupStates_Show_Async(System.Threading.CancellationToken token = default)
        {
            return _flashPopupStates.PostStateMachineEventAsync("show", token);
        }
        public Task FlashPopupStates_Static_Async(System.Threading.CancellationToken token = default)
        {
            return _flashPopupStates.PostStateMachineEventAsync("static", token);
        }
        public Task FlashPopupStates_Hide_Async(System.Threading.CancellationToken token = default)
        {
            return _flashPopupStates.PostStateMachineEventAsync("hide", token);
        }

        #endregion

        #region Initialization of scene components

        protected override void InitializeComponents()
        {
            _flashPopupStates = _sceneObject.FindById<ControlNode>("flashPopupStates");
            // Both holders are searched only under flashPopupStates, so that node must be resolved
            // first.
            _rewardsContainer = _flashPopupStates.FindById<LinearLayoutGroupNode>("rewardsContainer");
            _pBarHolder = _flashPopupStates.FindById<ContainerNode>("pBarHolder");
            base.InitializeComponents();
        }

        #endregion

        #endregion

        public QuestCenterFlashMissionCompleteUiControl(AbstractNode rootNode) 
            : base(rootNode) { }

        /// <summary>
        /// These use the synchronous senders, so they return without waiting for the show or hide
        /// transition.
        /// </summary>
        public void ShowCollectedState()
        {
            FlashPopupStates_Show();
        }

        public void HideCollectedState()
        {
            FlashPopupStates_Hide();
        }
    }
}
