/*
 * Drives one purchasable option card in a personal-offer popup. It binds named scene nodes, shows
 * the coin amount with an optional struck-through pre-discount amount, and labels the buy button
 * with a price or a free/claim text. PostInitialize runs after the base setup and reads the
 * option's bundle and cost. The popup can later call SetOptionButtonState or UpgradePrize to
 * relabel the button, and BoostBenefitUpdate to place a boost indicator and pick a button skin.
 * Visual changes are made by sending event names to the state machines of the buy button, its
 * inner state container, the text button and the discount switch.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZALVETIA.Common.Model.BenefitIcons;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.Model.BoostMode.Model;
using ZALVETIA.Common.UserInterface.BoostMode.Indicator;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Fsm;
using Slots.Common;
using Slots.Common.API.Model.Payments;
using Slots.Common.Scene.Resources;


namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Templates.Components
{
    [DynamicSceneResource("Popups/PersonalOffer/PO{3}_benefits.object")]
    [NotUniquePerMoment(4)]
    public class PersonalOfferOptionUiControl : PoOptionItemBaseUiControl
    {
        /// <summary>
        /// Event names accepted by the scene's state machines. The state methods below send the
        /// same strings as literals, so a rename here must be matched there.
        /// </summary>
        public static class States
        {
            public const string NoSoundHover  = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up            = "up";
            public const string UsualBuyCoins = "usualBuyCoins";
            public const string BoostedBuyCoins = "boostedBuyCoins";
            public const string NotBoostedBuyCoins = "notBoostedBuyCoins";
            public const string UltraBoostedBuyCoins = "ultraBoostedBuyCoins";
            public const string Default = "default";
            public const string SecondText = "secondText";
            public const string Claim = "claim";
            public const string Upgrade = "upgrade";
            public const string Free = "free";
            public const string Hide = "hide";
            public const string Show  = "show";
        }

        /// <summary>
        /// Used only by BoostBenefitUpdate to hand the indicator swap to the dispatcher.
        /// </summary>
        private readonly IDispatcher _dispatcher;
        #region components

        protected ButtonNode _buyCoinsButtonPO;
        protected ControlNode _textButton;
        protected ControlNode _boostModeHolder;
        protected BitmapTextNode _coinsText;
        protected ControlNode _benefits_placeholder;
        protected ControlNode _switch;
        protected ControlNode _machine_features_holder;
        protected ControlNode _buttonStatesContainerPO;
        protected BitmapTextNode _priceText;
        protected BitmapTextNode _secondText;
        protected BitmapTextNode _was_coins;
        protected NinePatchNode _cross_line;
        #endregion

        /// <summary>
        /// Tells the base class which node holds its widgets; here that is the machine-features
        /// holder.
        /// </summary>
        protected override ContainerNode WidgetHolder => _machine_features_holder;
        public Dictionary<PersonalOffersButtonStates, string> buttonStates { get; set; }
        /// <summary>
        /// Bundle items whose SkuId equals this value supply the coin quantity shown on the card.
        /// </summary>
        private int FreeCurrencyId = 30000;

        public PersonalOfferOptionUiControl(AbstractNode rootNode, IDispatcher dispatcher)
            : base(rootNode)
        {
            _dispatcher = dispatcher;
        }


        /// <summary>
        /// Fills coins and price once the base has stored the option. A null Option leaves the card
        /// untouched. A null Bundle, or no matching item, yields 0 and 0, which hides the coin
        /// texts and the discount switch. If several items match, FirstOrDefault takes the first.
        /// SetCost is called with no label, so the button starts in the secondText state showing
        /// just "$" and the cost.
        /// </summary>
        public override void PostInitialize(Option<object> option, IBenefitsController benefitsController, IBenefitsTooltipController tooltipController, Func<IList<IBenefitIconState>> buildBenefitsFunc, ContainerNode tooltipHolder, int optionNumber, int totalOptionsCount, int iconsLimit, bool withTitle)
        {
            base.PostInitialize(option, benefitsController, tooltipController, buildBenefitsFunc, tooltipHolder, optionNumber, totalOptionsCount, iconsLimit, withTitle);

            if (Option != null)
            {
                var coinsBundle = Option.Bundle?.BundleItems.FirstOrDefault(b => b.SkuId == FreeCurrencyId);
                SetAmountOfCoins(coinsBundle?.Quantity ?? 0, coinsBundle?.QuantityWithoutDiscount ?? 0);
                SetCost(Option.Cost);
            }
        }

        /// <summary>
        /// Zero cost gives the claim look and a positive cost gives the upgrade label. A negative
        /// cost matches neither branch and leaves the button as it was.
        /// </summary>
        public override void UpgradePrize(string FreeButtonText, string BuyButtonText)
        {
            if (Option.Cost.Equals(0))
            {
                SetClaimButtonState(FreeButtonText);
            }
            else if (Option.Cost > 0)
            {
                SetUpgradeButtonState(Option.Cost, BuyButtonText);
            }
        }

        /// <summary>
        /// The free look is used only when there is no upgrade option and the cost is zero. Every
        /// other case falls through to SetCost with BuyButtonText. For example, a zero-cost option
        /// that has an upgrade option shows "Buy $0" when the label is "Buy".
        /// </summary>
        public override void SetOptionButtonState(string FreeButtonText, string BuyButtonText, bool hasUpgradeOption)
        {
            if (!hasUpgradeOption)
            {
                if (Option.Cost.Equals(0))
                {
                    SetFreeButtonState(FreeButtonText);
                    return;
                }
            }

            SetCost(Option.Cost, BuyButtonText);
        }

        /// <summary>
        /// A non-empty label is shown in the secondText state. Otherwise the claim state is used
        /// and the secondText content is not touched.
        /// </summary>
        private void SetClaimButtonState(string FreeButtonText)
        {
            if (!FreeButtonText.IsNullOrEmpty())
            {
                TextButton_SecondText();
                _secondText.TextRenderer.Text = FreeButtonText;
                return;
            }
            TextButton_Claim();
        }

        /// <summary>
        /// Always switches to the secondText state, then writes the price with or without a prefix.
        /// For cost 2.5 and label "Upgrade" the text is "Upgrade $2.5"; with an empty label it is
        /// "$2.5".
        /// </summary>
        private void SetUpgradeButtonState(double Cost, string BuyButtonText)
        {
            TextButton_SecondText();
            if (!BuyButtonText.IsNullOrEmpty())
            {
                _secondText.TextRenderer.Text = $"{BuyButtonText} ${Cost.ToString(CultureInfo.InvariantCulture)}";
                return;
            }

            _secondText.TextRenderer.Text = $"${Cost.ToString(CultureInfo.InvariantCulture)}";
        }

        /// <summary>
        /// Same pattern as SetClaimButtonState, but with no label it falls back to the free state
        /// instead of claim.
        /// </summary>
        private void SetFreeButtonState(string FreeButtonText)
        {
            if (!FreeButtonText.IsNullOrEmpty())
            {
                TextButton_SecondText();
                _secondText.TextRenderer.Text = FreeButtonText;
                return;
            }

            TextButton_Free();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Only None and Boost are mapped. Any other BoostType misses the lookup in
            // BoostBenefitUpdate and falls back to the usual skin. BoostBenefitUpdate depends on
            // this dictionary being built here first.
            BoostButtonStates = new Dictionary<BoostType, Action>
            {
                { BoostType.None,            ButtonStatesContainerPO_UsualBuyCoins },
                { BoostType.Boost,         ButtonStatesContainerPO_BoostedBuyCoins }
            };


            // The lambda reads Option when the click happens, so it passes whatever PostInitialize
            // stored, not a value captured during initialization.
            _buyCoinsButtonPO.Clicked += () =>
            {
                AcceptOfferTrigger(Option);
            };
        }

        public override void ShowRewardBenefits()
        {
            // The benefit list is rebuilt by calling BuildBenefitsFunc on every call, then placed
            // into the benefits placeholder.
            BenefitsController.ShowBenefits(BuildBenefitsFunc(), _benefits_placeholder, WithTitle, ShowIconsLimit);
        }

        /// <summary>
        /// A null control clears the holder and resets the button to the usual skin. Otherwise the
        /// indicator swap goes through the dispatcher and the skin event is sent right away,
        /// without waiting for that swap.
        /// </summary>
        public override void BoostBenefitUpdate(BoostIndicatorBaseUiControl uiControl, BoostType boostType)
        {
            if (uiControl == null)
            {
                _boostModeHolder.RemoveAllChildren();
                ButtonStatesContainerPO_UsualBuyCoins();
                return;
            }

            _dispatcher.ToGameThreadAsync(() => _boostModeHolder.SetSingleChild(uiControl));

            Action action;
            BoostButtonStates.TryGetValue(boostType, out action);
            (action ?? ButtonStatesContainerPO_UsualBuyCoins).Invoke();
        }

        /// <summary>
        /// Zero coins hides both the amount and the old amount; nothing in this class makes them
        /// visible again. The switch is shown only when a nonzero undiscounted amount differs from
        /// the current one. For example, 1500 and 2000 show the switch with 2000 struck through,
        /// while 1500 and 1500, or 1500 and 0, hide it.
        /// </summary>
        private void SetAmountOfCoins(long amountOfCoins, long amountWithoutDiscount)
        {
            _coinsText.TextRenderer.Text = amountOfCoins.ToCommaSeparatedString();
            if (amountOfCoins == 0)
            {
                _coinsText.Visible = false;
                _was_coins.Visible = false;
            }
            if (amountOfCoins != amountWithoutDiscount && amountWithoutDiscount != 0)
            {
                Switch_Show();
                _was_coins.TextRenderer.Text = amountWithoutDiscount.ToCommaSeparatedString();
                RenderCrossLine();
            }
            else
            {
                Switch_Hide();
            }
        }

        private void RenderCrossLine()
        {
            float textWidth = _was_coins.TextLineRenderer.TextBounds.Width + 10;
            _cross_line.SpriteRenderer.Size = new Size((int)textWidth, _cross_line.SpriteRenderer.Size.Height);
            _cross_line.TransformModel.Origin = new Vector2D(textWidth / 2, 0);
        }

        /// <summary>
        /// Both branches use the secondText state. The invariant culture keeps a dot as the decimal
        /// separator, and no fixed decimals are forced, so a cost of 5 renders as "$5" and 4.99 as
        /// "$4.99".
        /// </summary>
        private void SetCost(double cost, string buttonText = "")
        {
            if (buttonText.IsNullOrEmpty())
            {
                TextButton_SecondText();
                _secondText.TextRenderer.Text = $"${cost.ToString(CultureInfo.InvariantCulture)}";
            }
            else
            {
                TextButton_SecondText();
                _secondText.TextRenderer.Text = $"{buttonText} ${cost.ToString(CultureInfo.InvariantCulture)}";
            }
        }


        #region state methods

        public void BuyCoinsButtonPO_NoSoundHover()
        {
            _buyCoinsButtonPO.StateMachine.SendEvent("noSoundHover");
        }

        public void BuyCoinsButtonPO_YesSoundHover()
        {
            _buyCoinsButtonPO.StateMachine.SendEvent("yesSoundHover");
        }

        public void BuyCoinsButtonPO_Up()
        {
            _buyCoinsButtonPO.StateMachine.SendEvent("up");
        }

        public void ButtonStatesContainerPO_UsualBuyCoins()
        {
            _buttonStatesContainerPO.StateMachine.SendEvent("usualBuyCoins");
        }

        public void ButtonStatesContainerPO_BoostedBuyCoins()
        {
            _buttonStatesContainerPO.StateMachine.SendEvent("boostedBuyCoins");
        }
        public void ButtonStatesContainerPO_NotBoostedBuyCoins()
        {
            _buttonStatesContainerPO.StateMachine.SendEvent("notBoostedBuyCoins");
        }
        public void ButtonStatesContainerPO_UltraBoostedBuyCoins()
        {
            _buttonStatesContainerPO.StateMachine.SendEvent("ultraBoostedBuyCoins");
        }

        public void TextButton_Default()
        {
            _textButton.StateMachine.SendEvent("default");
        }

        public void TextButton_SecondText()
        {
            _textButton.StateMachine.SendEvent("secondText");
        }

        public void TextButton_Claim()
        {
            _textButton.StateMachine.SendEvent("claim");
        }

        public void TextButton_Upgrade()
        {
            _textButton.StateMachine.SendEvent("upgrade");
        }

        public void TextButton_Free()
        {
            _textButton.StateMachine.SendEvent("free");
        }





        public void Switch_Hide()
        {
            _switch.StateMachine.SendEvent("hide");
        }

        public void Switch_Show()
        {
            _switch.StateMachine.SendEvent("show");
        }
        #endregion

        /// <summary>
        /// Nested lookups run after their parents are assigned: the state container is under the
        /// buy button, the price and second texts are under the text button, and the old amount and
        /// strike line are under the switch. The base call comes last, after every field here is
        /// set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _buyCoinsButtonPO = _sceneObject.FindById<ButtonNode>("BuyCoinsButtonPO");
            _textButton = _sceneObject.FindById<ControlNode>("textButton");
            _boostModeHolder = _sceneObject.FindById<ControlNode>("boostModeHolder");
            _coinsText = _sceneObject.FindById<BitmapTextNode>("CoinsText");
            _benefits_placeholder = _sceneObject.FindById<ControlNode>("benefits_placeholder");
            _switch = _sceneObject.FindById<ControlNode>("Switch");
            _machine_features_holder = _sceneObject.FindById<ControlNode>("machine_features_holder");
            _buttonStatesContainerPO = _buyCoinsButtonPO.FindById<ControlNode>("buttonStatesContainerPO");
            _priceText = _textButton.FindById<BitmapTextNode>("priceText");
            _secondText = _textButton.FindById<BitmapTextNode>("secondText");
            _was_coins = _switch.FindById<BitmapTextNode>("was_coins");
            _cross_line = _switch.FindById<NinePatchNode>("cross_line");

            base.InitializeComponents();
        }
    }
}
