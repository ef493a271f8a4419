/*
 * Enumerates asset item kinds: Image and VideoUrl take 2 and 3, and no member uses 0 or 4.
 */
namespace Slots.Common.Models.DynamicAssetsService.Dto
{
	public enum DynamicAssetItemType
	{
		Text = 1,
		Image,
		VideoUrl,
		Object = 5,
		Resource = 6,
	}
}
