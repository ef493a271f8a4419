/*
 * Drives the spin-skin footer button in a slot scene through four state machines: the button, a
 * lock overlay, a notification badge and a maintenance overlay. It implements the same interfaces
 * as the hatching-gifts button but has no progress meter. InitializeComponents resolves the nodes
 * by id, with both holders nested under the button and the text under the notification, and the
 * other members send single events to those machines.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.Common.Widgets;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.SlotUi.Footer.Features
{
    [SceneResource("LobbyCustomization/FooterInSlot/spinSkinBtn.object", AsyncStates.No)]
    public class SkinSpinSlotBtnUiControl : UiControl, ISkinEntranceUi, ISkinableFooterV2Button
    {
        protected ButtonNode _featureButton;
        protected ControlNode _lockStates;
        protected ControlNode _notificationStates;
        protected ControlNode _maintenanceStates;
        protected ControlNode _tooltipHolder;
        protected ContainerNode _decorSkinBtn_holder;
        protected ColorCorrectionNode _skinButton_holder;
        protected ContainerNode _notification;
        protected BitmapTextNode _txt;

        /// <summary>
        /// Here the skin button holder is the color-correction node and the decor holder a plain
        /// container, the reverse of the hatching-gifts button; both are returned as ContainerNode.
        /// </summary>
        public ContainerNode SkinButtonHolder => _skinButton_holder;

        public ContainerNode SkinDecorHolder => _decorSkinBtn_holder;

        public SkinSpinSlotBtnUiControl(AbstractNode rootNode)
          : base(rootNode)
        {
        }

        /// <summary>
        /// Handlers attach straight to the feature button's Clicked event; removal needs a delegate
        /// equal to the one that was added.
        /// </summary>
        public event Action SkinClicked
        {
            add
            {
                _featureButton.Clicked += value;
            }
            remove
            {
                _featureButton.Clicked -= value;
            }
        }

        public ContainerNode SkinTooltipHolder => _tooltipHolder;

        /// <summary>
        /// Writes the text, then sends show; repeated calls replace the text and send show again.
        /// </summary>
        public void SetNotification(string text)
        {
            this._txt.TextRenderer.Text = text;
            NotificationStates_Show();
        }

        public void RemoveNotification()
        {
            NotificationStates_Empty();
        }

        public void Lock()
        {
            LockStates_Lock();
        }

        /// <summary>
        /// Posts unlock and returns a task to await, passing the token along; LockStates_Unlock
        /// sends the same event without a task.
        /// </summary>
        public Task Unlock(CancellationToken token)
        {
            return _lockStates.PostStateMachineEventAsync("unlock", token);
        }

        public void SetLoading()
        {
        }

        public void SetReady(SkinableButtonType buttonType = SkinableButtonType.SpinSkin)
        {
        }

        /// <summary>
        /// Sends empty rather than unlock, clearing the overlay without the unlock event.
        /// </summary>
        public void WithoutLock()
        {
            LockStates_Empty();
        }

        /// <summary>
        /// true sends show, false sends empty; these are the only two maintenance events here.
        /// </summary>
        public void SetMaintenance(bool enable)
        {
            if (enable)
            {
                MaintenanceStates_Show();
            }
            else
            {
                MaintenanceStates_Empty();
            }
        }

        public void ShowSkinSpinUi()
        {
        }

        public void HideSkinSpinUi()
        {
        }

        public void SetReadyAnimation()
        {
        }

        public void SetDefaultAnimation()
        {
        }

        public void SetProgressAnimation(int progress)
        {
        }

        public void FeatureButton_NoSoundHover()
        {
            _featureButton.StateMachine.SendEvent("noSoundHover");
        }

        public void FeatureButton_YesSoundHover()
        {
            _featureButton.StateMachine.SendEvent("yesSoundHover");
        }

        public void FeatureButton_Up()
        {
            _featureButton.StateMachine.SendEvent("up");
        }

        public void FeatureButton_Dis()
        {
            _featureButton.StateMachine.SendEvent("dis");
        }


        public void LockStates_Empty()
        {
            _lockStates.StateMachine.SendEvent("empty");
        }

        /// <summary>
        /// Lock calls this; the node id here is lockStates, not lockState as in the hatching-gifts
        /// scene.
        /// </summary>
        public void LockStates_Lock()
        {
            _lockStates.StateMachine.SendEvent("lock");
        }

        public void LockStates_Unlock()
        {
            _lockStates.StateMachine.SendEvent("unlock");
        }

        /// <summary>
        /// RemoveNotification sends this; Hide and Static remain for callers that need other
        /// transitions.
        /// </summary>
        public void NotificationStates_Empty()
        {
            _notificationStates.StateMachine.SendEvent("empty");
        }

        public void NotificationStates_Show()
        {
            _notificationStates.StateMachine.SendEvent("show");
        }

        public void NotificationStates_Static()
        {
            _notificationStates.StateMachine.SendEvent("static");
        }

        public void NotificationStates_Hide()
        {
            _notificationStates.StateMachine.SendEvent("hide");
        }

        public void MaintenanceStates_Empty()
        {
            _maintenanceStates.StateMachine.SendEvent("empty");
        }

        public void MaintenanceStates_Show()
        {
            _maintenanceStates.StateMachine.SendEvent("show");
        }


        /// <summary>
        /// Button children are looked up inside _featureButton and txt inside _notification, so
        /// each parent assignment must come before its children's lookups.
        /// </summary>
        protected override void InitializeComponents()
        {
            this._featureButton = _sceneObject.FindById<ButtonNode>("featureButton");
            this._lockStates = _sceneObject.FindById<ControlNode>("lockStates");
            this._notificationStates = _sceneObject.FindById<ControlNode>("notificationStates");
            this._maintenanceStates = _sceneObject.FindById<ControlNode>("maintenanceStates");
            this._tooltipHolder = _sceneObject.FindById<ControlNode>("tooltipHolder");
            this._decorSkinBtn_holder = this._featureButton.FindById<ContainerNode>("decorSkinBtn_holder");
            this._skinButton_holder = this._featureButton.FindById<ColorCorrectionNode>("skinButton_holder");
            this._notification = this._notificationStates.FindById<ContainerNode>("notification");
            this._txt = this._notification.FindById<BitmapTextNode>("txt");
            base.InitializeComponents();
        }

        /// <summary>
        /// Event names matching the literals the methods send; the two must be kept in step by
        /// hand.
        /// </summary>
        public static class States
        {
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
            public const string Dis = "dis";
            public const string Empty = "empty";
            public const string Lock = "lock";
            public const string Unlock = "unlock";
            public const string Show = "show";
            public const string Static = "static";
            public const string Hide = "hide";
        }
    }
}
