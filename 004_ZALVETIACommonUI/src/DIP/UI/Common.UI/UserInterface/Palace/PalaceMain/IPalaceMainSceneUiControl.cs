using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Palace
{
	public interface IPalaceMainSceneUiControl
	{
		/// <summary>
		/// Creating of screen dim to hide GUI while palace layer is opening.
		/// If screen has been already dimmed, does nothing.
		/// </summary>
		/// <returns>Asynchronous operation, representing dim animation.</returns>
		Task ShowScreenDim();

		/// <summary>
		/// Removing of screen dim.
		/// If screen has not been dimmed, does nothing.
		/// </summary>
		/// <returns>Asynchronous operation, representing undim animation.</returns>
		Task HideScreenDim();

		/// <summary>
		/// Attaching of PalaceNewItemAnimationContainerUiControl.
		/// </summary>
		/// <param name="animationUiControl">Instance of animation container to attach.</param>
		void AttachNewItemAnimator(PalaceNewItemAnimationContainerUiControl animationUiControl);

		/// <summary>
		/// Removing of PalaceNewItemAnimationContainerUiControl.
		/// </summary>
		/// <param name="animationUiControl">Instance of animation container to remove.</param>
		void RemoveNewItemAnimator(PalaceNewItemAnimationContainerUiControl animationUiControl);

		/// <summary>
		/// Showing of clouds upon whole screen.
		/// </summary>
		/// <param name="isRooftop">true if used for rooftop border, otherwise false.</param>
		Task ShowFullScreenClouds(bool isRooftop);

		/// <summary>
		/// Hiding of clouds upon whole screen.
		/// </summary>
		Task HideFullScreenClouds();
	}
}
