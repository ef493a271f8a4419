namespace Slots.Common.API.Model
{
    /// <summary>
    /// The reward of one milestone of a milestone lane (MilestoneResponse.Reward).
    /// </summary>
    public class MilestoneReward
    {
    }
}
