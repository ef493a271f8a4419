/*
 * Holds an external bonus game icon and two text lines for the purchase popup, with no regular or
 * pocket states. InitializeComponents finds the icon holder and both lines directly in the scene
 * object. OnInitialize then collects the two lines, in order, into TextLines for callers that fill
 * them through IExternalBonusGameBigIcon.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.BenefitIconsUnified;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.PurchasePopup
{
    [SceneResource("UnifiedBenefitIcons/PurchasePopupHolders/externalBonusGameHolder.object")]
    public class ExternalBonusGamePurchaseIconHolderUiControl : LayoutElementUiControl, IExternalBonusGameBigIcon
    {
        public List<BitmapTextNode> TextLines { get; private set; }

        protected LinearLayoutGroupNode _iconHolder;
        protected BitmapTextNode _externalBonusGame_line1;
        protected BitmapTextNode _externalBonusGame_line2;

        public ExternalBonusGamePurchaseIconHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }
        
        /// <summary>
        /// Builds a new list from the current field values, so the lookups must already have run
        /// for the entries to be set.
        /// </summary>
        protected override void OnInitialize()
        {
            TextLines = new List<BitmapTextNode>
            {
                _externalBonusGame_line1,
                _externalBonusGame_line2
            };
        }
        
        public void SetIcon(LayoutElementUiControlBase layout)
        {
            _iconHolder.AddLayoutElementAsChild(layout);
        }
        
        protected override void InitializeComponents()
        {
            _iconHolder = _sceneObject.FindById<LinearLayoutGroupNode>("iconHolder");
            _externalBonusGame_line1 = _sceneObject.FindById<BitmapTextNode>("externalBonusGame_line1");
            _externalBonusGame_line2 = _sceneObject.FindById<BitmapTextNode>("externalBonusGame_line2");
            base.InitializeComponents();
        }
    }
}
