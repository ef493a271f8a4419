namespace Slots.Common.API.Model.Pet
{
    /// <summary>
    /// One milestone of a pet club level (ClubLevelState.Milestones, PassMilestones), shown by the pet milestone holder.
    /// </summary>
    public class ClubLevelMilestone
    {
    }
}
