/*
 * Popup type that adds no behaviour to VideoInAppPopup; it passes its scene node and event
 * aggregator straight to the base constructor.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer;

using Monosyne.Scene.V3;

using Slots.Common;

namespace ZALVETIA.Common.UI.UserInterface.Popups.InApp
{
    public class DepositBoxVideoStreamingPopup : VideoInAppPopup
    {
        public DepositBoxVideoStreamingPopup(ContainerNode node, IEventAggregator eventAggregator) : base(node, eventAggregator)
        {
        }
    }
}
