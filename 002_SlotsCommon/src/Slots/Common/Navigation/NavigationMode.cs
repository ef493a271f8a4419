namespace Slots.Common.Navigation
{
	public enum NavigationMode
	{
		/// <summary>
		/// New _normal_ screen has opened e.g. from ItemList or Crafting and we back to lobby
		/// </summary>
		Normal,
		
		/// <summary>
		/// Backing to modal screen, e.g. to ItemList or Collectibles or Crafting
		/// </summary>
		Modal,

		/// <summary>
		/// A popup that the back button closes first, before the normal screens (NavigationStackService.HandleBack)
		/// </summary>
		PopupSoft,
	}
}
