/*
 * Messages passed through the event aggregator between this slot's components. ChangeBet carries
 * the old and new bet ids, and the other three carry a single prize from BaseEvent.
 */
namespace TelmeRia.Slot.Slot.Slot159.Collect
{
	public class Slot159Events
	{
		public class ChangeBet
		{
			public int OldBetId { get; }
			public int NewBetId { get; }

			public ChangeBet(int oldBetId, int newBetId)
			{
				OldBetId = oldBetId;
				NewBetId = newBetId;
			}
		}

		public abstract class BaseEvent
		{
			public long Prize { get; set; }
		}
		
		public class Collect : BaseEvent
		{
		}
		
		public class PrizeChanged : BaseEvent
		{
		}
		
		public class JackpotActivated : BaseEvent
		{
		}
	}
}
