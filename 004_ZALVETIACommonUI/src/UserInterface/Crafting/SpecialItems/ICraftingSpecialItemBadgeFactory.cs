/*
 * A factory for crafting special item badges. It returns one badge control asynchronously for a
 * resource rarity, which defaults to Regular, and takes an optional cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons.SpecialItems;
using Slots.Common.API.Model.Collectibles;
using Slots.Common.API.Model.Crafting;

namespace ZALVETIA.Common.UI.UserInterface.Crafting.SpecialItems
{
    public interface ICraftingSpecialItemBadgeFactory
    {
        Task<CraftingSpecialItemBadgeUiControl> GetSpecialItemBadgeAsync(CraftingBoxResourceRarity craftingBoxResourceRarity = CraftingBoxResourceRarity.Regular,
            CancellationToken cancellationToken = default);
    }
}
