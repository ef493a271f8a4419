/*
 * Pet chat bubble that updates its text, shows with mood and button flags, and hides by mood.
 */
namespace ZALVETIA.Common.UI.UserInterface.Pet
{
	public interface IPetBubbleChat
	{
		void UpdateMessage(string message);

		void Show(string message, bool isSleepingMood, bool isContactAmButtonAvailable);
		void Hide(bool isSleepingMood);
	}
}
