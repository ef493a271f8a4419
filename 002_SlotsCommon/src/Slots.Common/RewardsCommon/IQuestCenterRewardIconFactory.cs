/*
 * SKU icon factory for quest center rewards that also takes a description type map and can switch
 * to compact mode.
 */
namespace Slots.Common.RewardsCommon
{
    public interface IQuestCenterRewardIconFactory : ISkuIconsFactory, ISkuCompatibleType, IDynamicDescriptionTypeMapConsumer
    {
        void SetCompact();
    }
}
