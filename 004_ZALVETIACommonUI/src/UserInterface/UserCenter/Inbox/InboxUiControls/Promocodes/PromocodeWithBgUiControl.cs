/*
 * Promocode scroll item built on a replaceable background node. It also has an apply button, a
 * timer container and a tip panel, each driven by state-machine events. Callers inject the
 * background with SetBackground and read its size through Bounds. A click on the apply button
 * reaches ApplyClicked through the base class. Button, timer and tip appearance change only
 * through the event-sending methods at the end of the class.
 */
using ZALVETIA.Common.UI.Model;
using Monosyne;
using Monosyne.Components;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls.Promocodes
{
    [DynamicSceneResource("{UserInbox}/TabContentPane/promocode_with_background.object", AsyncStates.FullyLoaded)]
    [NotUniquePerMoment(maxCount: 2)]
    public class PromocodeWithBgUiControl : BasePromocodeUiControl, IPromocodeWithBgUiControl
    {
        public static class States
        {
            public const string Up = "up";
            public const string Dis = "dis";
            public const string Default = "default";
            public const string VaultPromocodeExtTimer = "VaultPromocodeExtTimer";
            public const string VaultPromocodeExpiresTimer = "VaultPromocodeExpiresTimer";
            public const string Hide = "hide";
            public const string Little = "little";
            public const string Medium = "medium";
            public const string Long = "long";
        }
        
        
        protected ControlNode _root;
        protected ControlNode _background;
        protected ButtonNode _applyBtn;
        protected ControlNode _timerContainer;
        protected ControlNode _tipCoupone;
        /// <summary>
        /// These text nodes are resolved during initialization but not written anywhere in this
        /// class.
        /// </summary>
        protected BitmapTextNode _timerTxtMinute;
        protected BitmapTextNode _timerTxtSeconds;
        protected BitmapTextNode _timerTxtHours;
        protected BitmapTextNode _numberGiftsCoupone;

        public PromocodeWithBgUiControl(ContainerNode root) : base(root)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // This subscribes to the apply button, which InitializeComponents must have resolved
            // first.
            _applyBtn.Clicked += OnButtonClicked;
        }

        /// <summary>
        /// Replacing the background disposes every current child of the Background node before
        /// adding the new one. Calling this twice disposes the first node passed, so a caller must
        /// not keep using it. The added node becomes owned by this control's tree.
        /// </summary>
        public void SetBackground(AbstractNode abstractNode)
        {
            CleanBackgroundPlaceholder();
            _background.AddChild(abstractNode);
        }

        /// <summary>
        /// Size comes from the Background container, so it reflects whatever node SetBackground
        /// last inserted.
        /// </summary>
        public Rectangle Bounds => _background.BoundingRect;

        private void CleanBackgroundPlaceholder()
        {
            _background.RemoveAllChildren(ComponentRemoveMode.Dispose);
        }

        public void DisableApplyButton()
        {
            ApplyBtn_Dis();
        }
        
        /// <summary>
        /// This override disposes the strategy and then calls the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Strategy.Dispose();
            }
            
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Each helper sends one literal event name to a node's state machine. Several nodes can be
        /// changed independently, for example the timer container and tip panel.
        /// </summary>
        public void ApplyBtn_Up () { _applyBtn.StateMachine.SendEvent("up"); }
        
        public void ApplyBtn_Dis () { _applyBtn.StateMachine.SendEvent("dis"); }
        
        public void TimerContainer_Default () { _timerContainer.StateMachine.SendEvent("default"); }
        
        public void TimerContainer_VaultPromocodeExtTimer () { _timerContainer.StateMachine.SendEvent("VaultPromocodeExtTimer"); }
        
        public void TimerContainer_VaultPromocodeExpiresTimer () { _timerContainer.StateMachine.SendEvent("VaultPromocodeExpiresTimer"); }
        
        public void TipCoupone_Hide () { _tipCoupone.StateMachine.SendEvent("hide"); }
        
        public void TipCoupone_Little () { _tipCoupone.StateMachine.SendEvent("little"); }
        
        public void TipCoupone_Medium () { _tipCoupone.StateMachine.SendEvent("medium"); }
        
        public void TipCoupone_Long () { _tipCoupone.StateMachine.SendEvent("long"); }
        
        /// <summary>
        /// _timerContainer and _tipCoupone are looked up first because the timer texts and gift
        /// count are searched inside them rather than under root.
        /// </summary>
        protected override void InitializeComponents()
        {
            _root = _sceneObject.FindById<ControlNode>("root");
            _background = _root.FindById<ControlNode>("Background");
            _applyBtn = _root.FindById<ButtonNode>("ApplyBtn");
            _timerContainer = _root.FindById<ControlNode>("TimerContainer");
            _tipCoupone = _root.FindById<ControlNode>("TipCoupone");
            _timerTxtMinute = _timerContainer.FindById<BitmapTextNode>("timerTxtMinute");
            _timerTxtSeconds = _timerContainer.FindById<BitmapTextNode>("timerTxtSeconds");
            _timerTxtHours = _timerContainer.FindById<BitmapTextNode>("timerTxtHours");
            _numberGiftsCoupone = _tipCoupone.FindById<BitmapTextNode>("NumberGiftsCoupone");
            base.InitializeComponents();
        }
    }
}
