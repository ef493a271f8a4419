/*
 * Fills a jackpot reward popup that is laid out as a layout element. InitializeComponents finds
 * the rewardName and value text nodes, and SetCoinsAmount writes into them.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UiComponents
{
    [SceneResource("Palace/Wheel/jackpotRewardIconPopup.object", AsyncStates.None)]
    public class PalaceWheelJackpotRewardIconPopupUiControl : LayoutElementUiControl
    {
        protected MultilineBitmapTextNode _rewardName;
        protected BitmapTextNode _value;

        public PalaceWheelJackpotRewardIconPopupUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Always labels the reward COINS and shows the full amount through ToCommaSeparatedString,
        /// whereas the icon control shortens the amount.
        /// </summary>
        public void SetCoinsAmount(long coinsAmount)
        {
            _rewardName.TextBlockRenderer.Text = "COINS";
            _value.TextLineRenderer.Text = coinsAmount.ToCommaSeparatedString();
        }

        #region injector

        protected override void InitializeComponents()
        {
            _rewardName = _sceneObject.FindById<MultilineBitmapTextNode>("rewardName");
            _value = _sceneObject.FindById<BitmapTextNode>("value");

            base.InitializeComponents();
        }

        #endregion
    }
}
