namespace ZALVETIA.Common.UI.UserInterface.Palace
{
	public interface IPalaceBuildingSceneUiControl
	{
		/// <summary>
		/// Making top clouds visible.
		/// </summary>
		void ShowTopClouds();

		/// <summary>
		/// Making bottom clouds visible.
		/// </summary>
		void ShowBottomClouds();

		/// <summary>
		/// Making top clouds unvisible.
		/// </summary>
		void HideTopClouds();

		/// <summary>
		/// Making bottom clouds unvisible.
		/// </summary>
		void HideBottomClouds();
	}
}
