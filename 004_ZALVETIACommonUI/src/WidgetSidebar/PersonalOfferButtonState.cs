/*
 * Personal offer button display modes: get, timer or price.
 */
namespace ZALVETIA.Common.UI.Model.WidgetSidebar
{
    public enum PersonalOfferButtonState
    {
        Get,
        Timer,
        Price
    }
}
