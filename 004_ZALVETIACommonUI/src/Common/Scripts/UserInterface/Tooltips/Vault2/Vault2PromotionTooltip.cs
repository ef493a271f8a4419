/*
 * A vault promotion tooltip that fills a multiplier and a percentage from a
 * Vault2MoreCoinsPromotion message. It refuses to show while the current state is the empty state.
 * Its text nodes are found in Initialize, so Initialize has to run before any Update carrying that
 * message.
 */
using System;
using ZALVETIA.Common.Model.Promotions;
using ZALVETIA.Common.Model.Tooltip;
using ZALVETIA.Common.UserInterface.Tooltips.Abstract;
using ZALVETIA.Common.UserInterface.Tooltips.Promotions;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using Slots.Common;

namespace ZALVETIA.Common.UI.UserInterface.Tooltips.Vault2
{
    internal class Vault2PromotionTooltip : AbstractPromotionTooltip
    {
        #region Fields

        private BitmapTextNode _doubleSeed;
        private BitmapTextNode _moreCoins;

        #endregion

        #region Constructors and Destructors

        public Vault2PromotionTooltip([NotNull] IEventAggregator eventAggregator, [NotNull] ControlNode controlNode, [NotNull] ContainerNode parentScene, string statesContainer = null)
            : base(PromotionTooltipType.Vault2Indicator, eventAggregator, controlNode, parentScene, statesContainer)
        {
        }

        #endregion

        public override void Initialize()
        {
            base.Initialize();
            _doubleSeed = ControlNode.FindById<BitmapTextNode>("doubleSeedTxt");
            _moreCoins = ControlNode.FindById<BitmapTextNode>("moreCoinsTxt");
        }

        public override void Show()
        {
            // With no state chosen there is nothing to display, so the show is skipped entirely.
            if (_currentState == EmptyState)
            {
                return;
            }

            base.Show();
        }

        public override void Update<TMessageType>(TMessageType message)
        {
            if (message is Vault2MoreCoinsPromotion promoMessage)
            {
                _doubleSeed.TextRenderer.Text = promoMessage.Multiplier.ToString();
                // Math.Round with no mode rounds halves to the even neighbour, so 12.5 shows "12"
                // and 13.5 shows "14".
                _moreCoins.TextRenderer.Text = Math.Round(promoMessage.Percent).ToString();
                
            }

            base.Update(message);
        }
    }
}
