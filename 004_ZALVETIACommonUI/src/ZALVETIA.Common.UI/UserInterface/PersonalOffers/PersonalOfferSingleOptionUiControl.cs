/*
 * Fills a one-offer personal offer scene from the first model in the array it is given.
 * InitializeControls first wires the buy and tooltip buttons to the class's own events and hides
 * the two strike-through lines. Each TrySet step then looks up its text node by id and writes a
 * value only when the model's numbers call for it, returning silently when a node is missing.
 * Struck-out coin and price values get a cross line that is resized and centred on the measured
 * text. The rewards layout group is only located here and is exposed through RewardsHolder.
 */
using System;
using System.Globalization;
using System.Linq;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;
using UiControl = Slots.Common.Screen.UiControl;
using ZALVETIA.Common.UI.UserInterface.PersonalOffers.Model;

namespace ZALVETIA.Common.UI.UserInterface.PersonalOffers
{
    public class PersonalOfferSingleOptionUiControl : PersonalOfferBaseUiControl
    {
        /// <summary>
        /// Found and hidden during InitializeControls, and shown again only when a struck-out value
        /// is written.
        /// </summary>
        private NinePatchNode _wasCoinsCrossLine;
        private NinePatchNode _wasPriceCrossLine;

        /// <summary>
        /// Stays null unless TrySetRewards finds benefitsHolder.
        /// </summary>
        public override LinearLayoutGroupNode RewardsHolder { get; protected set; }

        /// <summary>
        /// Searched afresh on each read, so it returns null if the scene has no
        /// rewardTooltipHolder.
        /// </summary>
        public override ContainerNode TooltipHolder => _sceneObject.FindById<ContainerNode>("rewardTooltipHolder");

        public override event Action BuyButtonClicked;
        public override event Action TooltipButtonClicked;

        public PersonalOfferSingleOptionUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Null or empty input returns before anything is wired. The cross lines are found and
        /// hidden before the setters run because the badge and WAS-price steps unhide them; if that
        /// came later, the fields would still be null and the lines would be skipped. Each call
        /// attaches the click handlers again.
        /// </summary>
        public override void InitializeControls(PersonalOfferTemplateModel[] personalOfferTemplateModels)
        {
            if(personalOfferTemplateModels.IsNullOrEmpty()){ return; }

            var personalOfferTemplateModel = personalOfferTemplateModels.First();

            CreateBuyButton();
            InitializeWasCoinsCrossLine();
            InitializeWasPriceCoinsLine();
            InitializeTooltipButton();

            TrySetSaleBadge(personalOfferTemplateModel);
            TrySetWasPrice(personalOfferTemplateModel);
            TrySetWinCoinsAmount(personalOfferTemplateModel);
            TrySetRewards(personalOfferTemplateModel);
            SetBuyButtonText(personalOfferTemplateModel);
        }

        /// <summary>
        /// Both the button and its touch area must exist; if either is missing, no appear event is
        /// posted and TooltipButtonClicked never fires.
        /// </summary>
        private void InitializeTooltipButton()
        {
            var redeemOffersUi = _sceneObject.FindById<ButtonNode>("rewardDetailsTooltipBtn");
            if(redeemOffersUi == null){ return;}

            var connectAreaNode = _sceneObject.FindById<ControlNode>("rewardDetailsTooltipTouchAr");
            if (connectAreaNode == null) { return; }

            connectAreaNode.PostStateMachineEvent("appear");

            redeemOffersUi.Clicked += OnTooltipButtonClicked;
        }

        private void OnTooltipButtonClicked() => TooltipButtonClicked?.Invoke();

        private void InitializeWasPriceCoinsLine()
        {
            _wasPriceCrossLine = _sceneObject.FindById<NinePatchNode>("cross_line_small");
            if (_wasPriceCrossLine != null)
            {
                _wasPriceCrossLine.Hidden = true;
            }
        }

        private void InitializeWasCoinsCrossLine()
        {
            _wasCoinsCrossLine = _sceneObject.FindById<NinePatchNode>("cross_line");
            if (_wasCoinsCrossLine != null)
            {
                _wasCoinsCrossLine.Hidden = true;
            }
        }

        private void CreateBuyButton()
        {
            var buyButtonNode = _sceneObject.FindById<ButtonNode>("buyBtn");
            if(buyButtonNode != null)
            {
                buyButtonNode.Clicked += OnBuyButtonClicked;
            }
        }

        private void OnBuyButtonClicked()
        {
            BuyButtonClicked?.Invoke();
        }

        /// <summary>
        /// Returns early when the discount is zero or when the coins before and after are equal.
        /// The was-coins value and its cross line are written only from inside this method, so they
        /// appear only when the badge text node also exists. The badgeOn event is further gated by
        /// HasStamp.
        /// </summary>
        private void TrySetSaleBadge(PersonalOfferTemplateModel personalOfferTemplateModel)
        {
            if (personalOfferTemplateModel.CoinsDiscountPercentage.IsDoubleZero())
            {
                return;
            }

            if (personalOfferTemplateModel.CoinsAmountBefore == personalOfferTemplateModel.WinCoinsAmount)
            {
                return;
            }

            var badgeStatesNode = _sceneObject.FindById<ControlNode>("badgeStates");
            var badgeNode       = badgeStatesNode?.FindById<BitmapTextNode>("badgeTxt");
            if(badgeNode == null){return;}

            // Uses default double formatting under the current culture, so 25 gives "25", and 12.5
            // gives "12.5" in a culture with a dot decimal separator.
            badgeNode.TextRenderer.Text = $"{personalOfferTemplateModel.CoinsDiscountPercentage}";

            TrySetCoinsBeforeCoinsAmount(personalOfferTemplateModel);

            if ( ! personalOfferTemplateModel.HasStamp)
            {
                return;
            }

            badgeStatesNode.PostStateMachineEvent("badgeOn");
        }

        /// <summary>
        /// A price of zero counts as free; any other price becomes the buy-button label.
        /// </summary>
        private void SetBuyButtonText(PersonalOfferTemplateModel personalOfferTemplateModel)
        {
            var priceTextNode = _sceneObject.FindById<BitmapTextNode>("priceTxt");
            if(priceTextNode == null){ return;}

            var isFreeOffer = personalOfferTemplateModel.Price.IsDoubleZero();
            if ( ! isFreeOffer)
            {
                SetBuyPrice(personalOfferTemplateModel, priceTextNode);
                return;
            }

            SetFreeOfferText(personalOfferTemplateModel, priceTextNode);
        }

        private static void SetBuyPrice(PersonalOfferTemplateModel personalOfferTemplateModel, BitmapTextNode priceTxtNode)
        {
            // With BuyButtonText "BUY" the result is "BUY $" followed by the formatted price; a
            // null BuyButtonText leaves only a leading space before the dollar sign.
            priceTxtNode.TextRenderer.Text = $"{personalOfferTemplateModel.BuyButtonText} ${personalOfferTemplateModel.Price.ToCommaSeparatedStringWithFractional()}";
        }

        private static void SetFreeOfferText(PersonalOfferTemplateModel personalOfferTemplateModel, BitmapTextNode priceTxtNode)
        {
            // A null, empty or whitespace FreeButtonText falls back to the literal FREE; the
            // invariant-culture ToString on a string returns the string unchanged.
            if ( ! string.IsNullOrWhiteSpace(personalOfferTemplateModel.FreeButtonText))
            {
                priceTxtNode.TextRenderer.Text = personalOfferTemplateModel.FreeButtonText.ToString(CultureInfo.InvariantCulture);
                return;
            }

            priceTxtNode.TextRenderer.Text = "FREE";
        }

        private void TrySetRewards(PersonalOfferTemplateModel personalOfferTemplateModel)
        {
            // Returns only for a non-null, empty SkuRewards. A null SkuRewards makes the ?? yield
            // false, so the holder is still looked up.
            if(personalOfferTemplateModel.SkuRewards?.IsEmpty ?? false){ return;}

            var benefitStatesNode = _sceneObject.FindById<ControlNode>("benefitStates");
            if (benefitStatesNode != null)
            {
                RewardsHolder = benefitStatesNode.FindById<LinearLayoutGroupNode>("benefitsHolder");
            }
        }

        private void TrySetWinCoinsAmount(PersonalOfferTemplateModel personalOfferTemplateModel)
        {
            // A zero amount leaves amountTxt with whatever text the scene already holds.
            if(personalOfferTemplateModel.WinCoinsAmount == 0){ return;}

            var winCoinsTextNode = _sceneObject.FindById<BitmapTextNode>("amountTxt");
            if(winCoinsTextNode != null)
            {
                winCoinsTextNode.TextRenderer.Text = personalOfferTemplateModel.WinCoinsAmount.ToCommaSeparatedString();
            }
        }

        private void TrySetCoinsBeforeCoinsAmount(PersonalOfferTemplateModel personalOfferTemplateModel)
        {
            if (personalOfferTemplateModel.CoinsAmountBefore == 0)
            {
                return;
            }

            var textNode = _sceneObject.FindById<BitmapTextNode>("was_coins");
            if (textNode == null)
            {
                return;
            }

            textNode.TextRenderer.Text = personalOfferTemplateModel.CoinsAmountBefore.ToCommaSeparatedString();

            RenderWasCoinsCrossLine(textNode);
        }

        /// <summary>
        /// No WAS price is shown when PriceBefore is zero or equals Price, and both was_price and
        /// was_txt must exist before either one is written.
        /// </summary>
        private void TrySetWasPrice(PersonalOfferTemplateModel personalOfferTemplateModel)
        {
            if (personalOfferTemplateModel.PriceBefore.IsDoubleZero())
            {
                return;
            }

            if (personalOfferTemplateModel.PriceBefore.IsDoubleEquals(personalOfferTemplateModel.Price))
            {
                return;
            }

            var textNode = _sceneObject.FindById<BitmapTextNode>("was_price");
            if(textNode == null){ return;}

            var txtNode = _sceneObject.FindById<BitmapTextNode>("was_txt");
            if(txtNode == null){ return;}

            txtNode.TextRenderer.Text = "WAS";
            textNode.TextRenderer.Text = $"${personalOfferTemplateModel.PriceBefore.ToCommaSeparatedStringWithFractional()}";

            RenderWasPriceCrossLine(textNode);
        }

        /// <summary>
        /// Stretches the line to the measured text width plus two, truncating first, so a width of
        /// 57.6 gives 57 + 2 = 59. The origin sits at half the measured width, so the line's
        /// midpoint lands on the new X. That X is the text's X plus half its renderer width, for
        /// example 100 + 80 / 2 = 140, and Y keeps the line's own value.
        /// </summary>
        private void RenderWasPriceCrossLine(BitmapTextNode amount)
        {
            if (_wasPriceCrossLine == null){ return; }

            var textWidth = amount.TextLineRenderer.TextBounds.Width;

            _wasPriceCrossLine.Hidden = false;
            _wasPriceCrossLine.SpriteRenderer.Size = new Size((int) textWidth + 2, _wasPriceCrossLine.SpriteRenderer.Size.Height);
            _wasPriceCrossLine.TransformModel.Origin = new Vector2D(textWidth / 2, 0);
            _wasPriceCrossLine.TransformModel.Position = new Vector2D(amount.TransformModel.Position.X + amount.TextRenderer.Size.Width / 2,
                                                                      _wasPriceCrossLine.TransformModel.Position.Y);
        }

        /// <summary>
        /// Applies the same sizing and centring as the WAS-price line to the was-coins text, and is
        /// skipped when cross_line was not found.
        /// </summary>
        private void RenderWasCoinsCrossLine(BitmapTextNode amount)
        {
            if (_wasCoinsCrossLine == null)
            {
                return;
            }

            var textWidth = amount.TextLineRenderer.TextBounds.Width;

            _wasCoinsCrossLine.Hidden = false;
            _wasCoinsCrossLine.SpriteRenderer.Size = new Size((int) textWidth + 2, _wasCoinsCrossLine.SpriteRenderer.Size.Height);
            _wasCoinsCrossLine.TransformModel.Origin = new Vector2D(textWidth / 2, 0);
            _wasCoinsCrossLine.TransformModel.Position = new Vector2D(amount.TransformModel.Position.X + amount.TextRenderer.Size.Width / 2,
                                                                      _wasCoinsCrossLine.TransformModel.Position.Y);
        }
    }
}
