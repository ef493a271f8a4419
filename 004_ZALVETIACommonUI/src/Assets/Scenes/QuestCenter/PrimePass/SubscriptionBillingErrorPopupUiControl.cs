/*
 * Shows a two-button popup whose result is a bool: the reactivate button closes it with true and
 * the rather-not button closes it with false. Both buttons are resolved from the scene before
 * base.InitializeComponents runs. Their click handlers are attached in OnInitialize after the base
 * initialization.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Core;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Monads;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Won;
using Slots.Common.Scene.Resources;
using XLog;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.PrimePass
{
    [SceneResource("QuestCenter/BattlePassPopups/errorPopup.object")]
    public class SubscriptionBillingErrorPopupUiControl : PopupV3Layout<bool>
    {
        #region Scene components

        #region Declaration of scene components

        protected ButtonNode _reactivateNowBtn;
        protected ButtonNode _ratherNotBtn;

        #endregion

        public static class States
        {
            public const string Up = "up";
        }

        #region Scene components state machine API

        public void ReactivateNowBtn_Up()
        {
            _reactivateNowBtn.StateMachine.SendEvent("up");
        }

        public void RatherNotBtn_Up()
        {
            _ratherNotBtn.StateMachine.SendEvent("up");
        }

        #endregion

        #region Initialization of scene components

        protected override void InitializeComponents()
        {
            _reactivateNowBtn = _sceneObject.FindById<ButtonNode>("reactivateNowBtn");
            _ratherNotBtn = _sceneObject.FindById<ButtonNode>("ratherNotBtn");
            base.InitializeComponents();
        }

        #endregion

        #endregion

        public SubscriptionBillingErrorPopupUiControl(ContainerNode node) : base(node) { }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Each click calls Close at once, with no hide transition awaited here; the lambdas
            // are not stored, so they stay attached.
            _reactivateNowBtn.Clicked += () => { Close(true); };
            _ratherNotBtn.Clicked += () => { Close(false); };
        }
    }
}
