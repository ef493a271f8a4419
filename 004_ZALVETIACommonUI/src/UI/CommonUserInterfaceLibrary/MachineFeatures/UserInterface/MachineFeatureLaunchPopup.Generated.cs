/*
 * Welcome popup built from the scene named in the attribute. It exposes the background node as
 * ImageHolder and sends "up" to the close button's state machine through CloseBtn_Up. The amount
 * text is resolved here and written by SetFeaturesAmount and SetFeaturesAmountVisibility in this
 * partial class. All nodes are searched directly on the scene object.
 */
#pragma warning disable 0109
namespace ZALVETIA.Common.UI.UserInterface.MachineFeatures
{
    using ZALVETIA.Common.UI.UserInterface.Popups;
    using Monosyne;
    using Monosyne.Fsm;
    using Monosyne.Scene;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;
    
    
    [SceneResourceAttribute(@"MachineFeatures/WelcomePopup/scene.object")]
    public partial class MachineFeatureLaunchPopup : PopupV3Layout<Unit>
    {
        public static class States
        {
            public const string Up = @"up";
        }
        
        protected ControlNode _background;
        
        protected ControlNode _popup_bounds;
        
        protected BitmapTextNode _amountTxt;
        
        protected ButtonNode _closeBtn;
        
        public MachineFeatureLaunchPopup(ContainerNode node) : 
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
        
        public void CloseBtn_Up()
        {
            this._closeBtn.StateMachine.SendEvent(States.Up);
        }
        
        protected override void InitializeComponents()
        {
            this._background = this._sceneObject.FindById<ControlNode>(@"Background");
            this._popup_bounds = this._sceneObject.FindById<ControlNode>(@"popup_bounds");
            // The amount text node is used only by the setters of this partial class.
            this._amountTxt = this._sceneObject.FindById<BitmapTextNode>(@"amountTxt");
            this._closeBtn = this._sceneObject.FindById<ButtonNode>(@"CloseBtn");
            base.InitializeComponents();
        }
    }
}
#pragma warning restore 0109
