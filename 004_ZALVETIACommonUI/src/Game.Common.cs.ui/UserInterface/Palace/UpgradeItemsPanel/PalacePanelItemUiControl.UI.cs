/*
 * Resolves the named child nodes of the bar item scene object into the control's fields, and runs
 * the base initialization only after every field is assigned.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UpgradeItemsPanel
{
    public partial class PalacePanelItemUiControl
    {
        protected override void InitializeComponents()
        {
            // Each search runs beneath a node already found: first the bar item, then its
            // children, then nodes under the star button and the reward, and last the text nodes.
            // Moving a line above its parent's lookup would search from a field that is still
            // unassigned.
            _barItem = _sceneObject.FindById<ControlNode>("barItem");
            _walkthroughGlowStates = _barItem.FindById<ControlNode>("walkthroughGlowStates");
            _itemsHolder = _barItem.FindById<RenderStatesNode>("itemsHolder");
            _barItemLeavesAmountHolder = _barItem.FindById<RenderStatesNode>("barItemLeavesAmountHolder");
            _walkthroughExplosionStates = _barItem.FindById<ControlNode>("walkthroughExplosionStates");
            _starButton = _barItem.FindById<ButtonNode>("starButton");
            _spot = _walkthroughGlowStates.FindById<ContainerNode>("spot");
            _reward = _barItemLeavesAmountHolder.FindById<ControlNode>("reward");
            _buttonControl = _starButton.FindById<ControlNode>("buttonControl");
            _walkthroughFx = _reward.FindById<ControlNode>("walkthroughFx");
            _leavesIcon = _reward.FindById<ControlNode>("leavesIcon");
            _leavesAmount = _reward.FindById<ControlNode>("leavesAmount");
            _masksAmount = _reward.FindById<MultilineBitmapTextNode>("masksAmount");
            _itemBtnStates = _buttonControl.FindById<ControlNode>("itemBtnStates");
            _starAmount = _buttonControl.FindById<BitmapTextNode>("starAmount");
            _leafesAmount = _leavesAmount.FindById<BitmapTextNode>("leafesAmount");

            // Call base
            base.InitializeComponents();
        }
    }
}
