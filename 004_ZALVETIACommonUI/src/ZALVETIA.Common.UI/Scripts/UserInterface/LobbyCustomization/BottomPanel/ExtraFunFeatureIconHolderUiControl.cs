/*
 * Bottom-panel slot that holds one feature icon. It passes each IBottomPanelItem call on to the
 * first child of the iconHolder node that implements the interface. When that lookup yields null,
 * for example for an empty holder, the call does nothing.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.BottomPanel
{
    [SceneResource("LobbyCustomization/ExtraFunPopup/featureIconHolder.object")]
    [NotUniquePerMoment(10)]
    public class ExtraFunFeatureIconHolderUiControl : LayoutElementUiControl, IBottomPanelItem
    {
        protected ControlNode _iconHolder;

        /// <summary>
        /// Lets callers reach the holder node that the lifecycle calls search for their target
        /// child.
        /// </summary>
        public ControlNode IconHolder => _iconHolder;

        public ExtraFunFeatureIconHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        public void Intro()
        {
            _iconHolder.GetFirstChildOfType<IBottomPanelItem>()?.Intro();
        }

        public void Outro()
        {
            _iconHolder.GetFirstChildOfType<IBottomPanelItem>()?.Outro();
        }

        public void Static()
        {
            _iconHolder.GetFirstChildOfType<IBottomPanelItem>()?.Static();
        }

        public void Empty()
        {
            _iconHolder.GetFirstChildOfType<IBottomPanelItem>()?.Empty();
        }
        
        protected override void InitializeComponents()
        {
            _iconHolder = _sceneObject.FindById<ControlNode>("iconHolder");

            base.InitializeComponents();
        }
    }
}
