/*
 * Pet bubble chat with an extra ContactAm click event.
 */
using System;

namespace ZALVETIA.Common.UI.UserInterface.Pet
{
	public interface IPetContactAmBubbleChat : IPetBubbleChat
	{
		event Action ContactAmClicked;
	}
}
