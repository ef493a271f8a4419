/*
 * Data-free event type; publishing it is the whole signal.
 */
namespace ZALVETIA.Common.Model.Challenges.Event.Custom
{
	public class OpenCustomChallengeInfoEvent
	{
	}
}
