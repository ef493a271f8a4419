/*
 * Extends the base popup with setters for benefits, coin amount, cost and two extra prices, an int
 * state, and UpdateBackground to refresh the background.
 */
using System.Collections.Generic;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.UserInterface.RollingOfferPP
{
    public interface IRollingOfferPopup : IRollingOfferBase
    {
        void AddBenefits(List<IBenefitIconState> benefits);
        void SetCoinsValue(double amountOfCoins);
        void SetCost(double cost);
        void SetFakeCost(double secondPrice, double thirdPrice);
        /// <summary>
        /// Takes a plain int rather than RollingOfferStates, so that enum must be cast before it is
        /// passed here.
        /// </summary>
        void SetState(int state);
        void UpdateBackground();
    }
}
