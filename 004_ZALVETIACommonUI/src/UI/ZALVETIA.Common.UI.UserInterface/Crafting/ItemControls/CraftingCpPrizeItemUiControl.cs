/*
 * Shows the CP amount line of a completed-craft prize item. It wraps a text layout element node
 * and looks up the CpAmountTxt bitmap text node once during component initialization. Any prize
 * string the caller supplies is written into that node.
 */
using ZALVETIA.Common.UI.UserInterface.Crafting.Interfaces;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
    [SceneResource("Crafting/CompletedCraftPopup/CpPrize.object")]
    public class CraftingCpPrizeItemUiControl : TextLayoutElementUiControl, ICraftingPrizeItemUiControl
    {
        #region Constructor

        public CraftingCpPrizeItemUiControl([NotNull] TextLayoutElementNode node) : base(node)
        {
        }
        #endregion
        #region Nodes

        protected BitmapTextNode _cpAmountTxt;

        #endregion

        #region Initialize

        protected override void InitializeComponents()
        {
            _cpAmountTxt = _sceneObject.FindById<BitmapTextNode>("CpAmountTxt");
            base.InitializeComponents();
        }
        #endregion

        /// <summary>
        /// Writes the string exactly as given, with no formatting. InitializeComponents must
        /// already have set _cpAmountTxt.
        /// </summary>
        public void SetPrizeText(string prize)
        {
            _cpAmountTxt.TextRenderer.Text = prize;
        }
    }
}
