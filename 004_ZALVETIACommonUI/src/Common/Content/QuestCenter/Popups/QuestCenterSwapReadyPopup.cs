/*
 * A popup that asks whether to swap and resolves to a bool. The swap button closes it with true,
 * and the not-now button closes it with false. InitializeComponents finds the switch node and both
 * buttons, and OnInitialize then hooks their clicks. The other methods send fixed events that pick
 * the popup's layout variant or set the buttons' visual state.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.Popups
{
    [SceneResource("QuestCenter/SwapPopups/readyPopup.object")]
    public class QuestCenterSwapReadyPopup : PopupV3Layout<bool>
    {
        public static class States
        {
            public const string Default = "default";
            public const string WithProgress = "withProgress";
            public const string Up = "up";
            public const string Dis = "dis";
        }

        protected ControlNode _popUpSwitch;
        protected ButtonNode _swapBtn;
        protected ButtonNode _notNowBtn;

        public QuestCenterSwapReadyPopup(ContainerNode root) : base(root)
        {
        }

        #region protected PopupController methods

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _swapBtn.Clicked += OnClickedSwapBtn;
            _notNowBtn.Clicked += OnClickedNotNowBtn;
        }

        #endregion

        #region event handlers

        /// <summary>
        /// A true result means the swap was chosen, and false means it was declined.
        /// </summary>
        private void OnClickedSwapBtn()
        {
            Close(true);
        }

        private void OnClickedNotNowBtn()
        {
            Close(false);
        }

        #endregion

        #region Delegated parts

        #region node _popUpSwitch

        /// <summary>
        /// These send event names that match States.Default and States.WithProgress.
        /// </summary>
        public void PopUpSwitch_Default() => _popUpSwitch.StateMachine.SendEvent("default");
        public void PopUpSwitch_WithProgress() => _popUpSwitch.StateMachine.SendEvent("withProgress");

        #endregion

        #region node _swapBtn

        public void SwapBtn_Up() => _swapBtn.StateMachine.SendEvent("up");

        #endregion

        #region node _notNowBtn

        public void NotNowBtn_Up() => _notNowBtn.StateMachine.SendEvent("up");
        /// <summary>
        /// Nothing here detaches the Clicked handler when this state is set.
        /// </summary>
        public void NotNowBtn_Dis() => _notNowBtn.StateMachine.SendEvent("dis");

        #endregion

        #endregion

        #region protected methods

        protected override void InitializeComponents()
        {
            // Both buttons are looked up inside the PopUpSwitch node, so they must be its
            // descendants in the scene.
            _popUpSwitch = _sceneObject.FindById<ControlNode>("PopUpSwitch");
            _swapBtn = _popUpSwitch.FindById<ButtonNode>("SwapBtn");
            _notNowBtn = _popUpSwitch.FindById<ButtonNode>("notNowBtn");

            base.InitializeComponents();
        }

        #endregion
    }
}
