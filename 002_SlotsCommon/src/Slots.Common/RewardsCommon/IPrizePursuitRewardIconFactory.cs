/*
 * SKU icon factory for prize pursuit rewards that also takes a description type map and can switch
 * to widget mode.
 */
namespace Slots.Common.RewardsCommon
{
    public interface IPrizePursuitRewardIconFactory : ISkuIconsFactory, ISkuCompatibleType, IDynamicDescriptionTypeMapConsumer
    {
        void SetWidgetMode();
    }
}
