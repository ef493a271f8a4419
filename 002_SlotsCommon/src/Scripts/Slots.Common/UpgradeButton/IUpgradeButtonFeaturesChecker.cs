/*
 * Reports whether the collectibles and crafting buttons are enabled.
 */
namespace Slots.Common.UpgradeButton
{
    public interface IUpgradeButtonFeaturesChecker
    {
        bool IsCollectiblesButtonEnabled { get; }

        bool IsCraftingButtonEnabled { get; }
    }
}
