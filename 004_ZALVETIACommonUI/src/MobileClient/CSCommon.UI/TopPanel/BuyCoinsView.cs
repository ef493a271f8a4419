/*
 * Picks the visual state of the buy-coins button from three flags: whether the Sale feature is
 * enabled, whether a personal offer is active, and whether the daily store bonus is available.
 * Each flag that is on adds its BuyCoins value to a numeric code, and UpdateButtonState turns that
 * code into one state-machine event name. Update recomputes the code when the view is built and
 * whenever one of the two setters runs. It posts an event only when the code has changed. Button
 * clicks are passed on unchanged through Clicked.
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.FeatureChecker;

namespace ZALVETIA.Common.UserInterface.TopPanel
{
    internal class BuyCoinsView
    {
        /// <summary>
        /// Used in UpdateButtonState's case sums. With the values 1, 3, 5 and 10, every combination
        /// has a different total, which the switch needs because its case labels must be distinct.
        /// </summary>
        private const int Mgap = 1;

        private readonly ButtonNode _button;
        private readonly IFeaturesChecker _featureChecker;

        /// <summary>
        /// Starts at 0, so if the first computed code is also 0, no event is posted and the button
        /// keeps its scene state.
        /// </summary>
        private int _currentCode;
        private bool _isPersonalOfferActive;
        private bool _isDailyStoreBonusAvailable;

        public event Action Clicked;

        /// <summary>
        /// Read on every Update, so a change to the Sale feature shows only when Update next runs,
        /// through the constructor or one of the setters.
        /// </summary>
        private bool IsSale => _featureChecker.IsEnabled(FeatureType.Sale);

        public BuyCoinsView(ButtonNode buyBtn, IFeaturesChecker featuresChecker)
        {
            _button = buyBtn;
            _button.Clicked += BuyBtnOnClicked;
            _featureChecker = featuresChecker;
            // Runs after _featureChecker is assigned, because GetCodeState reads it through
            // IsSale.
            Update();
        }

        public void UpdatePersonalOffer(bool isAvailable)
        {
            _isPersonalOfferActive = isAvailable;
            Update();
        }

        public void UpdateDailyStoreBonus(bool isAvailable)
        {
            _isDailyStoreBonusAvailable = isAvailable;
            Update();
        }

        private void BuyBtnOnClicked()
        {
            Clicked?.Invoke();
        }

        private void Update()
        {
            var tmpCode = GetCodeState();
            // An unchanged code is skipped so the same event is not posted again.
            if (_currentCode != tmpCode)
            {
                _currentCode = tmpCode;
                UpdateButtonState();
            }
        }
        
        /// <summary>
        /// Sums the values of the active flags. For example, a sale with a personal offer gives 3 +
        /// 5 = 8, and all three flags give 3 + 5 + 10 = 18.
        /// </summary>
        private int GetCodeState()
        {
            var code = 0;

            if (IsSale)
            {
                code += (int)BuyCoins.Sale;
            }

            if (_isPersonalOfferActive)
            {
                code += (int)BuyCoins.PersonallOffer;
            }
            
            if (_isDailyStoreBonusAvailable)
            {
                code += (int)BuyCoins.StoreDailyBonus;
            }

            return code;
        }

        /// <summary>
        /// Each case maps one code to its event. For example, code 8 posts "up_sale_deal" and code
        /// 18 posts "up_sale_deal_sb". Any code without a case, such as 0, falls through to "up".
        /// </summary>
        private void UpdateButtonState()
        {
            string buttonState;
            switch (_currentCode)
            {
                case Mgap:
                    buttonState = BuyButtonState.Mgap;
                    break;
                
                case (int) BuyCoins.Sale:
                    buttonState = BuyButtonState.Sale;
                    break;

                case (int) BuyCoins.Sale + Mgap:
                    buttonState = BuyButtonState.SaleMgap;
                    break;
                
                case (int) BuyCoins.PersonallOffer:
                    buttonState = BuyButtonState.PersonalOffer;
                    break;
                
                case Mgap + (int) BuyCoins.PersonallOffer:
                    buttonState = BuyButtonState.MgapPersonalOffer;
                    break;

                case (int) BuyCoins.Sale + (int) BuyCoins.PersonallOffer:
                    buttonState = BuyButtonState.SalePersonalOffer;
                    break;
                
                case (int) BuyCoins.Sale + Mgap + (int) BuyCoins.PersonallOffer:
                    buttonState = BuyButtonState.SaleMgapPersonalOffer;
                    break;
                
                case (int) BuyCoins.StoreDailyBonus:
                    buttonState = BuyButtonState.StoreBonus;
                    break;
                
                case Mgap + (int) BuyCoins.StoreDailyBonus:
                    buttonState = BuyButtonState.MgapStoreBonus;
                    break;
                
                case (int) BuyCoins.Sale + (int) BuyCoins.StoreDailyBonus:
                    buttonState = BuyButtonState.SaleStoreBonus;
                    break;
                
                case (int) BuyCoins.Sale + Mgap + (int) BuyCoins.StoreDailyBonus:
                    buttonState = BuyButtonState.SaleMgapStoreBonus;
                    break;
                
                case (int) BuyCoins.PersonallOffer + (int) BuyCoins.StoreDailyBonus:
                    buttonState = BuyButtonState.PersonalOfferStoreBonus;
                    break;
                
                case Mgap + (int) BuyCoins.PersonallOffer + (int) BuyCoins.StoreDailyBonus:
                    buttonState = BuyButtonState.MgapPersonalOfferStoreBonus;
                    break;

                case (int) BuyCoins.Sale + (int) BuyCoins.PersonallOffer + (int) BuyCoins.StoreDailyBonus:
                    buttonState = BuyButtonState.SalePersonalOfferStoreBonus;
                    break;
                
                case (int) BuyCoins.Sale + Mgap + (int) BuyCoins.PersonallOffer + (int) BuyCoins.StoreDailyBonus :
                    buttonState = BuyButtonState.SaleMgapPersonalOfferStoreBonus;
                    break;

                default:
                    buttonState = BuyButtonState.Default;
                    break;
            }

            _button.PostStateMachineEvent(buttonState);
        }

        /// <summary>
        /// The values are added, not OR-ed, so they are chosen to give distinct totals rather than
        /// to act as bit flags.
        /// </summary>
        private enum BuyCoins
        {
            Sale = 3,
            PersonallOffer = 5,
            StoreDailyBonus = 10,
        }

        private static class BuyButtonState
        {
            internal static readonly string Default = "up";
            internal static readonly string PersonalOffer = "up2";
            internal static readonly string Mgap = "up4";
            internal static readonly string MgapPersonalOffer = "up3";
            internal static readonly string Sale = "up_sale";
            internal static readonly string SalePersonalOffer = "up_sale_deal";
            internal static readonly string SaleMgap = "up_sale_mgap";
            internal static readonly string SaleMgapPersonalOffer = "up_sale_deal_mgap";
            
            internal static readonly string StoreBonus = "up_sb";
            internal static readonly string PersonalOfferStoreBonus = "up2_sb";
            internal static readonly string MgapStoreBonus = "up4_sb";
            internal static readonly string MgapPersonalOfferStoreBonus = "up3_sb";
            internal static readonly string SaleStoreBonus = "up_sale_sb";
            internal static readonly string SalePersonalOfferStoreBonus = "up_sale_deal_sb";
            internal static readonly string SaleMgapStoreBonus = "up_sale_mgap_sb";
            internal static readonly string SaleMgapPersonalOfferStoreBonus = "up_sale_deal_mgap_sb";
        }
    }
}
