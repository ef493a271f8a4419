/*
 * Mutable event holding a single flag for token validity.
 */
namespace Slots.Common.Events.Jackpot
{
	public class JackpotTokenChangedEvent
	{
		public bool IsTokenValid { get; set; }
	}
}
