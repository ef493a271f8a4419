/*
 * Displays one purchased item in the purchase popup as an icon, an uppercased name and a value.
 * InitializeComponents finds the three nodes by id directly in the scene object, and callers then
 * add the icon and set the two texts.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.PurchasePopup
{
    [NotUniquePerMoment(notUniquePerMomentCount: 10)]
    [SceneResource("UnifiedBenefitIcons/PurchasePopupHolders/purchasedItemHolder.object")]
    public class PurchasePopupIconHolderUiControl : LayoutElementUiControl
    {
        protected LinearLayoutGroupNode _iconHolder;
        protected MultilineBitmapTextNode _name;
        protected BitmapTextNode _value;

        public PurchasePopupIconHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }
        
        /// <summary>
        /// Adds the control as another child of the linear layout group on every call.
        /// </summary>
        public void SetIcon(LayoutElementUiControlBase layout)
        {
            _iconHolder.AddLayoutElementAsChild(layout);
        }
        
        public void SetValue(string value)
        {
            _value.TextLineRenderer.Text = value;
        }
        
        /// <summary>
        /// A null name stays null; any other name is uppercased with the current culture.
        /// </summary>
        public void SetName(string name)
        {
            _name.TextBlockRenderer.Text = name?.ToUpper();
        }
        
        protected override void InitializeComponents()
        {
            _iconHolder = _sceneObject.FindById<LinearLayoutGroupNode>("iconHolder");
            _name = _sceneObject.FindById<MultilineBitmapTextNode>("name");
            _value = _sceneObject.FindById<BitmapTextNode>("value");
            
            base.InitializeComponents();
        }
    }
}
