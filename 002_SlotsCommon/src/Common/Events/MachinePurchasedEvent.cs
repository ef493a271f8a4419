/*
 * Carries a game subtype id. The field is not readonly, but nothing here changes it after
 * construction.
 */
namespace Slots.Common.Events
{
	public class MachinePurchasedEvent
	{
		int _gameSubTypeId;

		public MachinePurchasedEvent(int gameSubTypeId)
		{
			_gameSubTypeId = gameSubTypeId;
		}

		public int GameSubTypeId { get { return _gameSubTypeId; } }
	}
}
