/*
 * Start trigger message: a lane id, a goal holding a numeric target, and a remainder value.
 */
namespace Slots.Common.API.Model.BoardGameTrigger
{
	public class StartTriggerMessage
	{
		public string LaneId { get; set; }
		public StartTriggerGoal Goal { get; set; }
		public double Remainder { get; set; }
	}

	public class StartTriggerGoal
    {
		public double Target { get; set; }
    }
}
