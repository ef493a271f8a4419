/*
 * Binds the free spins widget's image placeholder and two text nodes from its scene. RenderBenefit
 * in this partial class writes the bet and spin count into those text nodes, so
 * InitializeComponents must have run before it is called.
 */
#pragma warning disable 0109
namespace ZALVETIA.Common.UI.UserInterface.MachineFeatures
{
    using Monosyne.Components;
    using Monosyne.Fsm;
    using Monosyne.Scene;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.SceneAdapters.V3.Fsm;
    using Monosyne.Scripts;
    using Slots.Common.Screen;
    using Slots.Common.Scene.Resources;
    
    
    [NotUniquePerMomentAttribute(4)]
    [SceneResourceAttribute(@"MachineFeatures/Widget/freeSpins.object")]
    public partial class MachineFeaturesFreeSpinsWidget : UiControl
    {
        protected ControlNode _machine_placeholder;
        
        protected BitmapTextNode _coinsText;
        
        protected BitmapTextNode _fsText;
        
        public MachineFeaturesFreeSpinsWidget(AbstractNode rootNode) : 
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
                // Returns the ControlNode field through the ContainerNode type of the property.
                return this._machine_placeholder;
            }
        }
        
        protected override void InitializeComponents()
        {
            // All three nodes are searched directly on the scene object, so the order of these
            // lookups does not matter.
            this._machine_placeholder = this._sceneObject.FindById<ControlNode>(@"machine_placeholder");
            this._coinsText = this._sceneObject.FindById<BitmapTextNode>(@"CoinsText");
            this._fsText = this._sceneObject.FindById<BitmapTextNode>(@"fsText");
            base.InitializeComponents();
        }
    }
}
#pragma warning restore 0109
