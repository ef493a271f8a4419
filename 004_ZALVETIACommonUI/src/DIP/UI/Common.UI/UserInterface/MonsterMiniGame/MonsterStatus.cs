/*
 * Status of a monster mini game: lock, completed or active.
 */
namespace ZALVETIA.Common.UI.UserInterface.MonsterMiniGame
{
	public enum MonsterStatus
	{
		Lock,
		Completed,		
		Active
	}
}
