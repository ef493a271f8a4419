/*
 * Shared base for recompletion confirmation popups. It holds the reward nodes that a concrete
 * subclass supplies and fills them from an AlbumRecompletionReward. Subclasses set the chest
 * holder and the two amount texts, and only this class reads them. SetRewardAsync asks the benefit
 * icon factory for a large chest icon and fills in the power and star texts.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons.Factory;
using ZALVETIA.Common.UserInterface.Popups.Buy.Coins;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.RecompletionPopup
{
    public abstract class RecompletionConfirmPopupBase : LayoutUiControl, IRecompletionConfirmPopup
    {
        private readonly IBenefitIconsUiControlFactory _benefitIconsUiControlFactory;

        public abstract event Action CloseClicked;
        public abstract event Action ClaimClicked;

        public ContainerNode BackgroundPlaceHolder { get; protected set; }
        public ColorCorrectionNode ClaimBtnPlaceHolder { get; protected set; }
        public ColorCorrectionNode CloseBtnPlaceHolder { get; protected set; }

        /// <summary>
        /// The getter is private, so subclasses can only assign these nodes and cannot read them
        /// back; they must be set before SetRewardAsync runs.
        /// </summary>
        protected ContainerNode ChestHolder { private get; set; }
        protected BitmapTextNode PowerAmount { private get; set; }
        protected BitmapTextNode StarsAmount { private get; set; }

        protected RecompletionConfirmPopupBase(
            AbstractNode rootNode,
            IBenefitIconsUiControlFactory benefitIconsUiControlFactory) : base(rootNode)
        {
            _benefitIconsUiControlFactory = benefitIconsUiControlFactory;
        }

        public async Task SetRewardAsync(AlbumRecompletionReward reward)
        {
            // The chest icon is attached only after the factory task completes, and the amount
            // texts are written only after that too.
            var chest = await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.Chest, reward.ChestInfo.Type, BenefitIconUiControlSize.Large);
            ChestHolder.AddChild(chest);

            PowerAmount.TextRenderer.Text = reward.PowerItemsAmount.ToString();
            // The star balance goes through ToCommaSeparatedString, while the power count uses
            // plain ToString.
            StarsAmount.TextRenderer.Text = reward.StarBalance.ToCommaSeparatedString();
        }

        public void SetVisibility(bool value)
        {
            // The flag is inverted because the control stores Hidden: passing true shows the popup
            // and passing false hides it.
            Hidden = !value;
        }
    }
}
