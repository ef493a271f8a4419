using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Palace
{
	public interface IPalaceNewItemFlameEffectUiControl
	{
		/// <summary>
		/// Animation of flame shining.
		/// </summary>
		Task ShowAnimationToMaxFlame();

		/// <summary>
		/// Animation of explosion and fading.
		/// </summary>
		Task FinishAnimationAfterMaxFlame();
	}
}
