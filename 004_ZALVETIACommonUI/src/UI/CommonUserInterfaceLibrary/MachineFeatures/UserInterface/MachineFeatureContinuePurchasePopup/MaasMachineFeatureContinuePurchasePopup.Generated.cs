/*
 * Informative popup with a bool result, built from the scene named in the attribute. Clicking the
 * close button closes it with true, and the parameterless Close override also closes with true.
 * Nodes are looked up directly on the scene object, so their lookup order does not matter.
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


    [SceneResourceAttribute(@"MachineFeatures/InformativePopup/scene.object")]
    public partial class MaasMachineFeatureContinuePurchasePopup : PopupV3Layout<bool>
    {
        public static class States
        {
            public const string Up = @"up";
        }

        protected ControlNode _background;

        protected ControlNode _popup_bounds;

        protected ButtonNode _closeBtn;

        public MaasMachineFeatureContinuePurchasePopup(ContainerNode node) : 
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
            // The click closes the popup with result true, the same result as the parameterless
            // Close.
            this._closeBtn.Clicked += () => this.Close(true); ;
        }

        
        /// <summary>
        /// Overrides the base Close so that any caller of Close() also ends the popup with true.
        /// </summary>
        public override void Close()
        {

            Close(true);

        }
        
        /// <summary>
        /// Sends the "up" event to the close button's state machine.
        /// </summary>
        public void CloseBtn_Up()
        {
            this._closeBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            this._background = this._sceneObject.FindById<ControlNode>(@"Background");
            this._popup_bounds = this._sceneObject.FindById<ControlNode>(@"popup_bounds");
            this._closeBtn = this._sceneObject.FindById<ButtonNode>(@"CloseBtn");
            base.InitializeComponents();
        }
    }
}
#pragma warning restore 0109
