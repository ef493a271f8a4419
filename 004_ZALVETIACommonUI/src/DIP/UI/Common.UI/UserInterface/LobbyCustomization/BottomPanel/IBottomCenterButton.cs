/*
 * Bottom center button that raises a click event and plays a select or an empty animation.
 */
using System;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.BottomPanel
{
	public interface IBottomCenterButton
	{
		event Action BtnClicked;

		void AnimSelect();

		void AnimEmpty();
	}
}
