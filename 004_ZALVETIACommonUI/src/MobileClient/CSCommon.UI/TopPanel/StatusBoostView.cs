/*
 * Shows the status-boost promotion button. Update writes the points multiplier into the
 * "status_points_txt" node and posts the info's state string through the base Update. The tooltip
 * event carries that multiplier together with the current state.
 */
using ZALVETIA.Common.Model.Promotions.Types;
using ZALVETIA.Common.Model.Tooltip;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using ZALVETIA.Common.Model.Promotions;

namespace ZALVETIA.Common.UserInterface.TopPanel
{
    internal class StatusBoostView : PromotionButtonView
    {
        private int _points;
        private readonly BitmapTextNode _pointMultiplierTxt;

        public StatusBoostView(ButtonNode button, IEventAggregator eventAggregator, string statesContainer) :
            base(button, eventAggregator, PromotionTooltipType.StatusBoost, statesContainer)
        {
            _pointMultiplierTxt = button.BfSearch<BitmapTextNode>("status_points_txt");
        }

        public void Update(StatusBoostInfo statusBoostInfo)
        {
            // The multiplier is kept so GetPromotionTooltipEvent reports the value that was last
            // shown.
            _points = statusBoostInfo.PointsMultiplier;
            _pointMultiplierTxt.TextRenderer.Text = _points.ToString();
            Update(statusBoostInfo.State.String());
        }

        protected override PromotionTooltipEvent GetPromotionTooltipEvent()
        {
            return new StatusBoostTooltipEvent(TooltipType, CurrentState, _points);
        }
    }
}
