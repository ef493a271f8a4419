/*
 * A tooltip that shows a reward above or below its anchor and reports whether it has been
 * disposed.
 */
namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Benefits
{
    public interface ICollectiblesBenefitTooltip
    {
        void ShowTooltipTop();
        void ShowTooltipBottom();

        void SetReward(long reward);

        bool IsDisposed { get; }
    }
}
