/*
 * Declares an empty CloseTooltipEvent class and RollingOfferDataDto, which carries payment-page
 * currency entries and benefit icon states that are set once through its constructor.
 */
namespace ZALVETIA.Common.UI.UserInterface.RollingOfferPP
{
    public class CloseTooltipEvent
    {
    }


    #region Models

    public class RollingOfferDataDto
    {
        public System.Collections.Generic.IReadOnlyList<Slots.Common.Lobby.Model.Payments.CoinsCurrencyInfoWithBg> PaymentPageInfo { get; }
        public System.Collections.Generic.List<ZALVETIA.Common.Model.BenefitIcons.IconStateModels.IBenefitIconState> Benefits { get; }

        public RollingOfferDataDto(
            System.Collections.Generic.IReadOnlyList<Slots.Common.Lobby.Model.Payments.CoinsCurrencyInfoWithBg> currencyInfo,
            System.Collections.Generic.List<ZALVETIA.Common.Model.BenefitIcons.IconStateModels.IBenefitIconState> benefits)
        {
            // Both references are stored as passed, with no null check, so a caller that later
            // changes the benefits list also changes what this object exposes.
            PaymentPageInfo = currencyInfo;
            Benefits = benefits;
        }
    }

    #endregion
}
