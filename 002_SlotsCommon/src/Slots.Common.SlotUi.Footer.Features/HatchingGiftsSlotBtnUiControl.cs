/*
 * Drives the hatching-gifts footer button in a slot scene through several separate state machines:
 * the button itself, a progress meter, a lock overlay, a notification badge and a maintenance
 * overlay. InitializeComponents finds these nodes by id, nesting later lookups under earlier ones.
 * The interface members map onto those machines: SkinClicked forwards to the button's Clicked
 * event, SetNotification writes text and shows the badge, Lock, Unlock and WithoutLock drive the
 * lock overlay, and SetProgressAnimation turns a percentage into one of six progress events.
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
    [SceneResource("LobbyCustomization/FooterInSlot/hatchingGiftsBtn.object", AsyncStates.No)]
    public class HatchingGiftsSlotBtnUiControl : UiControl, ISkinEntranceUi, ISkinableFooterV2Button
    {
        protected ButtonNode _featureButton;
        protected ControlNode _progressStates;
        protected ControlNode _lockState;
        protected ControlNode _notificationStates;
        protected ControlNode _maintenanceStates;
        protected ControlNode _tooltipHolder;
        protected ColorCorrectionNode _decorSkinBtn_holder;
        protected ControlNode _featureHatchingGiftsBtnStates;
        protected ControlNode _hatchingButton_holder;
        protected ContainerNode _notification;
        protected ControlNode _featureHatchingGiftsBtnStateshatchingButton_holder;
        protected BitmapTextNode _txt;

        /// <summary>
        /// The decor holder is a color-correction node, returned here as a plain ContainerNode.
        /// </summary>
        public ContainerNode SkinDecorHolder => _decorSkinBtn_holder;

        /// <summary>
        /// Returns the hatchingButton_holder found under progressStates; the node with the same id
        /// under featureHatchingGiftsBtnStates is held only in a protected field.
        /// </summary>
        public ContainerNode SkinButtonHolder => _hatchingButton_holder;

        public HatchingGiftsSlotBtnUiControl(AbstractNode rootNode)
          : base(rootNode)
        {
        }

        /// <summary>
        /// Handlers attach directly to the feature button's Clicked event, so removing one needs a
        /// delegate equal to the one that was added.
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
        /// Writes the text first, then sends show; calling again with new text replaces the text
        /// and sends show again.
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
            LockState_Lock();
        }

        /// <summary>
        /// Unlike LockState_Unlock, which sends the event and returns, this posts it and returns a
        /// task the caller can await, passing the token along.
        /// </summary>
        public Task Unlock(CancellationToken token)
        {
            return _lockState.PostStateMachineEventAsync("unlock", token);
        }

        public void SetLoading()
        {
        }

        public void SetReady(SkinableButtonType buttonType = SkinableButtonType.SpinSkin)
        {
        }

        /// <summary>
        /// Clears the lock overlay with the empty event instead of playing unlock.
        /// </summary>
        public void WithoutLock()
        {
            LockState_Empty();
        }

        /// <summary>
        /// true sends show to the maintenance overlay; false sends empty to clear it.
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

        /// <summary>
        /// Buckets a percentage in steps of 20: 100 or more gives progress5, 80–99 progress4, 60–79
        /// progress3, 40–59 progress2, 20–39 progress1, and anything under 20, negatives included,
        /// empty. For example 75 fails the 100 and 80 checks and sends progress3; 150 still sends
        /// progress5.
        /// </summary>
        public void SetProgressAnimation(int progress)
        {
            if (progress >= 100)
            {
                ProgressStates_Progress5();
            }
            else
            {
                // The checks run from highest to lowest and return on the first match, so each
                // call sends exactly one event.
                if (progress >= 80)
                {
                    ProgressStates_Progress4();
                    return;
                }
                if (progress >= 60)
                {
                    ProgressStates_Progress3();
                    return;
                }
                if (progress >= 40)
                {
                    ProgressStates_Progress2();
                    return;
                }
                if (progress >= 20)
                {
                    ProgressStates_Progress1();
                    return;
                }
                ProgressStates_Empty();
            }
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

        /// <summary>
        /// featureHatchingGiftsBtnStates is a child of the feature button, so these events change a
        /// part nested inside the button rather than the button's own state.
        /// </summary>
        public void FeatureHatchingGiftsBtnStates_Default()
        {
            _featureHatchingGiftsBtnStates.StateMachine.SendEvent("default");
        }

        public void FeatureHatchingGiftsBtnStates_ScrollReady()
        {
            _featureHatchingGiftsBtnStates.StateMachine.SendEvent("scrollReady");
        }

        public void FeatureHatchingGiftsBtnStates_ToasterOpen()
        {
            _featureHatchingGiftsBtnStates.StateMachine.SendEvent("toasterOpen");
        }

        /// <summary>
        /// SetProgressAnimation sends this for values below 20; calling it directly also resets the
        /// meter.
        /// </summary>
        public void ProgressStates_Empty()
        {
            _progressStates.StateMachine.SendEvent("empty");
        }

        public void ProgressStates_Progress1()
        {
            _progressStates.StateMachine.SendEvent("progress1");
        }

        public void ProgressStates_Progress2()
        {
            _progressStates.StateMachine.SendEvent("progress2");
        }

        public void ProgressStates_Progress3()
        {
            _progressStates.StateMachine.SendEvent("progress3");
        }

        public void ProgressStates_Progress4()
        {
            _progressStates.StateMachine.SendEvent("progress4");
        }

        public void ProgressStates_Progress5()
        {
            _progressStates.StateMachine.SendEvent("progress5");
        }

        /// <summary>
        /// WithoutLock sends this.
        /// </summary>
        public void LockState_Empty()
        {
            _lockState.StateMachine.SendEvent("empty");
        }

        public void LockState_Lock()
        {
            _lockState.StateMachine.SendEvent("lock");
        }

        public void LockState_Unlock()
        {
            _lockState.StateMachine.SendEvent("unlock");
        }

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
        /// Lookups nest: the decor holder and states node sit under the feature button,
        /// hatchingButton_holder is looked up under both progressStates and the button states node,
        /// and txt sits inside notification, so each parent must be assigned before its children's
        /// lookups.
        /// </summary>
        protected override void InitializeComponents()
        {
            this._featureButton = _sceneObject.FindById<ButtonNode>("featureButton");
            this._progressStates = _sceneObject.FindById<ControlNode>("progressStates");
            this._lockState = _sceneObject.FindById<ControlNode>("lockState");
            this._notificationStates = _sceneObject.FindById<ControlNode>("notificationStates");
            this._maintenanceStates = _sceneObject.FindById<ControlNode>("maintenanceStates");
            this._tooltipHolder = _sceneObject.FindById<ControlNode>("tooltipHolder");
            this._decorSkinBtn_holder = this._featureButton.FindById<ColorCorrectionNode>("decorSkinBtn_holder");
            this._featureHatchingGiftsBtnStates = this._featureButton.FindById<ControlNode>("featureHatchingGiftsBtnStates");
            this._hatchingButton_holder = this._progressStates.FindById<ControlNode>("hatchingButton_holder");
            this._notification = this._notificationStates.FindById<ContainerNode>("notification");
            this._featureHatchingGiftsBtnStateshatchingButton_holder = this._featureHatchingGiftsBtnStates.FindById<ControlNode>("hatchingButton_holder");
            this._txt = this._notification.FindById<BitmapTextNode>("txt");
            base.InitializeComponents();
        }

        /// <summary>
        /// Event names accepted by the node state machines; the methods send the same strings as
        /// literals.
        /// </summary>
        public static class States
        {
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
            public const string Dis = "dis";
            public const string Default = "default";
            public const string ScrollReady = "scrollReady";
            public const string ToasterOpen = "toasterOpen";
            public const string Empty = "empty";
            public const string Progress1 = "progress1";
            public const string Progress2 = "progress2";
            public const string Progress3 = "progress3";
            public const string Progress4 = "progress4";
            public const string Progress5 = "progress5";
            public const string Lock = "lock";
            public const string Unlock = "unlock";
            public const string Show = "show";
            public const string Static = "static";
            public const string Hide = "hide";
        }
    }
}
