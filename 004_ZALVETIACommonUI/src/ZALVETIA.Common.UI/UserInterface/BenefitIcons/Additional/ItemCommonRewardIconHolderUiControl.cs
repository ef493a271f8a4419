/*
 * Holds a reward icon and its text in a layout. InitializeComponents finds the contentStates node
 * in the scene object, then finds the icon holder and both text nodes inside that node rather than
 * at the scene root. SetIcon places a control made by the caller into the linear layout, and
 * SetText and SetTextLarge write to the normal or the large text node.
 */
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Additional
{
    [NotUniquePerMoment(notUniquePerMomentCount: 8)]
    [DynamicSceneResource("UnifiedBenefitIcons/AdditionalRewardHolders{Standard}/rewardWithDurationHolder.object")]
    public class ItemCommonRewardIconHolderUiControl: LayoutElementUiControl
    {
        protected Monosyne.Scene.V3.ControlNode _contentStates;
        protected LinearLayoutGroupNode _iconHolder;
        protected Monosyne.Scene.V3.BitmapTextNode _value;
        protected Monosyne.Scene.V3.BitmapTextNode _valueBig;

        public ItemCommonRewardIconHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }
        
        /// <summary>
        /// Each call appends another child to the layout group. Nothing here removes icons added
        /// earlier.
        /// </summary>
        public void SetIcon(LayoutElementUiControlBase icon)
        {
            _iconHolder.AddLayoutElementAsChild(icon);
        }
        
        public void SetText(string text)
        {
            _value.TextRenderer.Text = text;
        }
        
        public void SetTextLarge(string text)
        {
            _valueBig.TextRenderer.Text = text;
        }
        
        protected override void InitializeComponents()
        {
            _contentStates = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("contentStates");
            // These lookups search inside _contentStates, so it has to be found first.
            _iconHolder = _contentStates.FindById<LinearLayoutGroupNode>("iconHolder");
            _value = _contentStates.FindById<Monosyne.Scene.V3.BitmapTextNode>("value");
            _valueBig = _contentStates.FindById<Monosyne.Scene.V3.BitmapTextNode>("valueBig");

            base.InitializeComponents();
        }
    }
}
