using Monosyne;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.Model.Utils
{
    /// <summary>
    /// Helpers the UI controls share: the count bubbles ("tips") on icons, and coin icons beside amounts.
    /// </summary>
    public static class UIUtils
    {
        public const string TipHideState = "hide";
        public const string TipShowState = "show";
        public const string TipLittleState = "little";
        public const string TipMediumState = "medium";
        public const string TipLongState = "long";

        /// <summary>
        /// Shows the count in the tip, or hides the tip when there is nothing to count. With sizeByDigits the tip
        /// takes the size that the count's digits need (little: one, medium: two, long: more).
        /// </summary>
        public static void SetTipCount(ControlNode tipStates, AbstractTextRendererNode countText, long count, bool sizeByDigits = false)
        {
            if (count <= 0)
            {
                tipStates.PostStateMachineEvent(TipHideState);
                return;
            }

            countText.TextRenderer.Text = count.ToString();

            if (!sizeByDigits)
            {
                tipStates.PostStateMachineEvent(TipShowState);
                return;
            }

            tipStates.PostStateMachineEvent(count < 10 ? TipLittleState : count < 100 ? TipMediumState : TipLongState);
        }

        /// <summary>
        /// Puts the coin icon, from its position, before the amount text: left by half the text's width.
        /// </summary>
        public static void ChangeCoinPosition(AbstractNode coin, Vector2D position, AbstractTextRendererNode amountText)
        {
            var textWidth = amountText.TextRenderer.TextBounds.Width;
            coin.TransformModel.Position = new Vector2D(position.X - textWidth / 2f, position.Y);
        }
    }
}
