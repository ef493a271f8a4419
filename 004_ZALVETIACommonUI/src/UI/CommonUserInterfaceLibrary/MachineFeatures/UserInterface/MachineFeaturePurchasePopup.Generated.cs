/*
 * Confirmation popup with a bool result, built from the scene named in the attribute. The yes
 * button closes the popup with true. The no button first raises GoPlay and then closes with false.
 * InitializeComponents resolves the nodes directly on the scene object, and OnInitialize wires the
 * clicks, so the buttons must be resolved before it runs. The remaining methods send hover or "up"
 * events to the buttons' state machines.
 */
#pragma warning disable 0109
namespace ZALVETIA.Common.UI.UserInterface.MachineFeatures
{
    using System;
    using ZALVETIA.Common.UI.UserInterface.Popups;
    using ZALVETIA.Common.UserInterface;
    using Monosyne;
    using Monosyne.Fsm;
    using Monosyne.Scene;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;
    
    [SceneResourceAttribute(@"MachineFeatures/ConfirmationPopup/scene.object")]
    public partial class MachineFeaturesAreYouSurePopup : PopupV3Layout<bool>
    {
        /// <summary>
        /// Event names passed unchanged to SendEvent; the hover names are used only with the close
        /// button here.
        /// </summary>
        public static class States
        {
            public const string NoSoundHover = @"noSoundHover";
            
            public const string YesSoundHover = @"yesSoundHover";
            
            public const string Up = @"up";
        }
        
        protected ControlNode _background;
        
        protected ControlNode _popup_bounds;
        
        protected ButtonNode _noBtn;
        
        protected ButtonNode _closeBtn;
        
        protected ButtonNode _yesBtn;
        
        /// <summary> Invoked when No pressed. </summary>
        public event Action GoPlay;
        
        public MachineFeaturesAreYouSurePopup(ContainerNode node) : 
                base(node)
        {
        }
        
        /// <summary>
        /// Gets the ImageHolder.
        /// </summary>
        public ContainerNode ImageHolder
        {
            get
            {
                return this._background;
            }
        }
        
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Yes ends the popup with result true and raises no event.
            this._yesBtn.Clicked += () => this.Close(true); ;
            // GoPlay runs before Close(false), so its handlers see the popup still open; if a
            // handler throws, Close(false) is not reached.
            this._noBtn.Clicked +=
                () =>
                {
                    GoPlay?.Invoke();
                    Close(false);
                }; ;
        }
        
        public void NoBtn_Up()
        {
            this._noBtn.StateMachine.SendEvent(States.Up);
        }
        
        public void CloseBtn_NoSoundHover()
        {
            this._closeBtn.StateMachine.SendEvent(States.NoSoundHover);
        }
        
        public void CloseBtn_YesSoundHover()
        {
            this._closeBtn.StateMachine.SendEvent(States.YesSoundHover);
        }
        
        public void CloseBtn_Up()
        {
            this._closeBtn.StateMachine.SendEvent(States.Up);
        }
        
        public void YesBtn_Up()
        {
            this._yesBtn.StateMachine.SendEvent(States.Up);
        }
        
        protected override void InitializeComponents()
        {
            // Each node is looked up on the scene object itself, so none of these lookups depends
            // on another.
            this._background = this._sceneObject.FindById<ControlNode>(@"Background");
            this._popup_bounds = this._sceneObject.FindById<ControlNode>(@"popup_bounds");
            this._noBtn = this._sceneObject.FindById<ButtonNode>(@"noBtn");
            this._closeBtn = this._sceneObject.FindById<ButtonNode>(@"CloseBtn");
            this._yesBtn = this._sceneObject.FindById<ButtonNode>(@"yesBtn");
            base.InitializeComponents();
        }
    }
}
#pragma warning restore 0109
