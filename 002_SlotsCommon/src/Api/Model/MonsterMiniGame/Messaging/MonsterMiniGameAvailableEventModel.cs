/*
 * Event payload with one string, StartGameMode, naming the mode to start.
 */
namespace Slots.Common.API.Model.MonsterMiniGame.Messaging
{
	public class MonsterMiniGameAvailableEventModel
	{
		public string StartGameMode {
			get;
			set;
		}
	}
}
