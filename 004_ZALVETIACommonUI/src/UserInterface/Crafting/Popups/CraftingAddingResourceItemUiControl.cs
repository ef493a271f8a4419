/*
 * Fills one row of the adding-resource popup with a name, an amount and an optional image placed
 * in a placeholder. All of them are nodes found by id under the itemCraft node in
 * InitializeComponents.
 */
#pragma warning disable CS1591
using Monosyne.Scene.V3.Layout.Interfaces;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using ZALVETIA.Common.UI.UserInterface.Crafting.SpecialItems;

namespace ZALVETIA.Common.UI.UserInterface.Crafting.Popups
{
    [SceneResource(@"Crafting/AddingResourcePopup/item.object")]
    [NotUniquePerMoment(100)]
    public class CraftingAddingResourceItemUiControl : LayoutElementUiControl
    {
        protected BoundsLayoutElementNode _itemCraft;
        protected MultilineBitmapTextNode _dishName;
        protected MultilineBitmapTextNode _amountTxt;
        protected ControlNode _cookingPointsPlaceholder;

        public CraftingAddingResourceItemUiControl(BoundsLayoutElementNode node) : base(node)
        {
        }
        /// <summary>
        /// The name is shown upper-cased by the current culture's rules; a null name throws when
        /// ToUpper is called on it.
        /// </summary>
        public void SetName(string name) { _dishName.TextRenderer.Text = name.ToUpper(); }
        public void SetAmount(int amount) { _amountTxt.TextRenderer.Number = amount; }

        public void SetCraftPointsImage(AbstractNode imgNode)
        {
            // A null image is ignored; otherwise each call adds one more child and removes nothing
            // already in the placeholder.
            if (imgNode == null) return;
            _cookingPointsPlaceholder.AddChild(imgNode);
        }

        /// <summary>
        /// itemCraft is found first because the other three nodes are searched for inside it.
        /// </summary>
        protected override void InitializeComponents()
        {
            _itemCraft = _sceneObject.FindById<BoundsLayoutElementNode>("itemCraft");
            _dishName = _itemCraft.FindById<MultilineBitmapTextNode>("dishName");
            _amountTxt = _itemCraft.FindById<MultilineBitmapTextNode>("amountTxt");
            _cookingPointsPlaceholder = _itemCraft.FindById<ControlNode>("cookingPointsPlaceholder");
            base.InitializeComponents();
        }
    }
}
