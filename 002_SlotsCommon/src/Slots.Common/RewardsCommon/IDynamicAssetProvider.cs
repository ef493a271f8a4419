/*
 * Takes an asset name through a setter and shows a description when asked.
 */
namespace Slots.Common.RewardsCommon
{
    public interface IDynamicAssetProvider
    {
        void SetAssetName(string assetName);
        void ShowDescription();
    }
}
