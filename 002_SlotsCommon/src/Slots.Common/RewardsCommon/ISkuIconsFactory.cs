/*
 * Creates the layout control for one SkuId's icon from its rewards, size and asset key, and
 * inherits IsCompatible so callers can tell whether it handles that SkuId. Unlike the builder
 * calls, every parameter here is required, the token included.
 */
namespace Slots.Common.RewardsCommon
{
    using Slots.Common.API.Model;
    using Slots.Common.PaymentsV2;
    using Slots.Common.RewardsCommon.SkuModel;
    using Slots.Common.Screen;
    using System.Threading;
    using System.Threading.Tasks;

    public interface ISkuIconsFactory : ISkuCompatibleType
    {
        Task<LayoutElementUiControlBase> GetIconAsync(SkuId skuId, SkuRewards rewards, BenefitIconSize size, DynamicAssetKey dynamicAssetKey, CancellationToken cancellationToken);
    }
}
