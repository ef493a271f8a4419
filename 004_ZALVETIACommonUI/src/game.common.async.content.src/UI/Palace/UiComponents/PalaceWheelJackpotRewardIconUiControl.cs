/*
 * Shows a coin amount on a jackpot reward icon. InitializeComponents finds the single value text
 * node, and SetCoinsAmount writes a shortened amount into it.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UiComponents
{
    [SceneResource("Palace/Wheel/jackpotRewardIcon.object", AsyncStates.None)]
    public class PalaceWheelJackpotRewardIconUiControl : LayoutElementUiControl
    {
        protected BitmapTextNode _value;

        public PalaceWheelJackpotRewardIconUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Uses ToShortenedString with the arguments 4 and "#,0", rather than the full
        /// comma-separated form that the popup control prints.
        /// </summary>
        public void SetCoinsAmount(long coinsAmount)
        {
            _value.TextLineRenderer.Text = coinsAmount.ToShortenedString(4, "#,0");
        }

        #region injector

        protected override void InitializeComponents()
        {
            _value = _sceneObject.FindById<BitmapTextNode>("value");

            base.InitializeComponents();
        }

        #endregion
    }
}
