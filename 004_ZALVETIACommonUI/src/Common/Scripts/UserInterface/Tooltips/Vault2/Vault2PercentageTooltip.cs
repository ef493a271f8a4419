/*
 * A vault unlock tooltip that sets the coin amount text from a Vault2ShowPercentageTooltipEvent
 * and leaves showing, hiding and the five-step auto-close to the shared purchase tooltip.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Events.Vault2;

namespace ZALVETIA.Common.UI.UserInterface.Tooltips.Vault2
{
    public class Vault2PercentageTooltip : Vault2PurchaseTooltip
    {
        #region Constants

        private const string Closed = "hide_tooltip_unlock";
        private const string Open = "show_tooltip_unlock";

        #endregion

        public Vault2PercentageTooltip(IEventAggregator eventAggregator, ControlNode sceneObject, ContainerNode parentScene)
            : base(ZALVETIA.Common.Model.Tooltip.PromotionTooltipType.Vault2Percentage, eventAggregator, sceneObject, parentScene, Open, Closed)
        {
        }

        public override void Update<TMessageType>(TMessageType message)
        {
            if (message is Vault2ShowPercentageTooltipEvent unlockEvent)
            {
                // Formats with comma grouping and a " Coins" suffix, for example 1234567 becomes
                // "1,234,567 Coins".
                _coinsText.TextRenderer.Text = unlockEvent.Coins.ToCommaSeparatedString() + " Coins";
            }

            base.Update(message);
        }
    }
}
