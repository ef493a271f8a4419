using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Buy.Coins
{
    /// <summary>
    /// The tooltip of a payment page that lists the gifts (benefits) that come with a purchase.
    /// </summary>
    public class GiftsTooltipControl : UiControl
    {
        public GiftsTooltipControl(AbstractNode node) : base(node)
        {
        }
    }
}
