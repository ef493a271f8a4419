/*
 * Modal popup layout that shows a coin win amount. Its scene is loaded from the declared resource
 * in the map async state, and the text node is looked up during component initialisation.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Coins.Popup
{
    [SceneResource("game310/slot/popups/coins/scene.object", AsyncStates.Map)]
    public class Slot310CoinsPopup : PopupV3Layout<Unit>
    {
        private ControlNode _node;
        
        protected LayeredBitmap2TextNode _coin_txt;

        public Slot310CoinsPopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Call only after InitializeComponents, since that is where _coin_txt is assigned; the
        /// string is shown exactly as passed.
        /// </summary>
        public void SetWin(string winAmount)
        {
            _coin_txt.TextRenderer.Text = winAmount;
        }

        protected override void InitializeComponents()
        {
            _coin_txt = _sceneObject.FindById<LayeredBitmap2TextNode>("coin_txt");
            base.InitializeComponents();
        }
    }
}
