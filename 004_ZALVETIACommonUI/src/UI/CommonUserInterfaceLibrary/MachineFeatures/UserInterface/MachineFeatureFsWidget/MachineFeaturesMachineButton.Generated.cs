/*
 * Wraps the machine purchase button scene. It re-raises the inner buy button's click as Clicked
 * and sends default, show or static events to the mf_benefits node's state machine.
 * InitializeComponents resolves nodes along the chain mf_benefits, then bg, then
 * machine_placeholder and buyButton. OnInitialize subscribes to _buyButton, so that lookup must
 * have succeeded first. ImagePlaceholder hands callers the node that holds the machine image.
 */
#pragma warning disable 0109
namespace ZALVETIA.Common.UI.UserInterface.MachineFeatures
{
    using System;
    using Monosyne;
    using Monosyne.Fsm;
    using Monosyne.Scene;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.SceneAdapters.V3.Fsm;
    using Monosyne.Scripts;
    using Slots.Common.Screen;
    using Slots.Common.Scene.Resources;
    
    
    [SceneResourceAttribute(@"MachineFeatures/MachineButton/purchaseButton.object")]
    public partial class MachineFeaturesMachineButton : UiControl
    {
        /// <summary>
        /// Event names passed unchanged to SendEvent; Default, Show and Static go to mf_benefits
        /// and Up goes to the buy button.
        /// </summary>
        public static class States
        {
            public const string Default = @"default";
            
            public const string Show = @"show";
            
            public const string Static = @"static";
            
            public const string Up = @"up";
        }
        
        protected ControlNode _mf_benefits;
        
        protected ContainerNode _bg;
        
        protected ContainerNode _machine_placeholder;
        
        protected ButtonNode _buyButton;
        
        /// <summary> Invoked when clicked. </summary>
        public event Action Clicked;
        
        public MachineFeaturesMachineButton(AbstractNode rootNode) : 
                base(rootNode)
        {
        }
        
        /// <summary>
        /// Gets the ImagePlaceholder.
        /// </summary>
        public ContainerNode ImagePlaceholder
        {
            get
            {
                return this._machine_placeholder;
            }
        }
        
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The event is read when the click happens, so handlers added later still fire; with
            // no handlers nothing happens.
            this._buyButton.Clicked += () => this.Clicked?.Invoke(); ;
        }
        
        /// <summary>
        /// Sends the "default" event to the mf_benefits state machine.
        /// </summary>
        public void MfBenefits_Default()
        {
            this._mf_benefits.StateMachine.SendEvent(States.Default);
        }
        
        public void MfBenefits_Show()
        {
            this._mf_benefits.StateMachine.SendEvent(States.Show);
        }
        
        public void MfBenefits_Static()
        {
            this._mf_benefits.StateMachine.SendEvent(States.Static);
        }
        
        public void BuyButton_Up()
        {
            this._buyButton.StateMachine.SendEvent(States.Up);
        }
        
        protected override void InitializeComponents()
        {
            // Each lookup searches inside the node found just before it, so changing this order
            // would search a null or wrong parent.
            this._mf_benefits = this._sceneObject.FindById<ControlNode>(@"mf_benefits");
            this._bg = this._mf_benefits.FindById<ContainerNode>(@"bg");
            this._machine_placeholder = this._bg.FindById<ContainerNode>(@"machine_placeholder");
            this._buyButton = this._bg.FindById<ButtonNode>(@"buyButton");
            base.InitializeComponents();
        }
    }
}
#pragma warning restore 0109
