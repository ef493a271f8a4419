/*
 * A friends-gift promotion tooltip that writes the multiplier from a FriendsGiftTooltipEvent into
 * the "giftsMultiplierText" node after the base update has run.
 */
using ZALVETIA.Common.Model.Promotions;
using ZALVETIA.Common.Model.Tooltip;
using ZALVETIA.Common.UserInterface.Tooltips.Promotions;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using Slots.Common;

namespace ZALVETIA.Common.UI.UserInterface.Tooltips
{
    internal class FriendsGiftTooltip : AbstractPromotionTooltip
    {
        public FriendsGiftTooltip([NotNull] IEventAggregator eventAggregator, [NotNull] ControlNode controlNode, [NotNull] ContainerNode parentScene)
            : base(PromotionTooltipType.FriendsGift, eventAggregator, controlNode, parentScene)
        {
        }

        public override void Update<TMessageType>(TMessageType message)
        {
            base.Update(message);
            var multiplier = ControlNode.FindById<MultilineBitmapTextNode>("giftsMultiplierText");
            // If the scene has no such text node, the method returns after the base update and
            // shows no multiplier.
            if (multiplier == null)
            {
                return;
            }

            if (message is FriendsGiftTooltipEvent friendsGiftEvent)
            {
                multiplier.TextRenderer.Text = friendsGiftEvent.Multiplier.ToString();
            }
        }
    }
}
