/*
 * Attaches a string key to each asset name through the Value attribute; the members take implicit
 * values from zero.
 */
using Monosyne.Ext;

namespace Slots.Common.Network
{
	public enum AssetName
	{
		[Value("description")] Description,

		[Value("preloader")] Preloader,

		/// <summary>
		/// The attached string does not follow the member name, so the key for ChestHistory must be
		/// read from the attribute.
		/// </summary>
		[Value("imageUrl")] ChestHistory,

		[Value("craftingVideo")] CraftingVideo,

		[Value("petWalkthrough")] PetWalkthrough,

		[Value("firstPopUpImage")] FirstPopupImage,

		[Value("secondPopUpImage")] SecondPopupImage,
	}
}
