/*
 * Palace enter button, updated from a ready item count and a bonus flag, or set to not ready.
 */
namespace ZALVETIA.Common.UI.UserInterface.Palace.EnterButton
{
	public interface IPalaceEnterButtonUi
	{
		void UpdateState(int readyItemsCount, bool isBonusAvailable);
		void SetNotReadyState();
	}
}
