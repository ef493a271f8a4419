/*
 * Describes a level and the experience range it spans.
 */
namespace Slots.Common.API.Model
{
    public class UserLevelInfoResponse
    {
        public int Level { get; set; }
        public double Experience { get; set; }
        public double ExperienceFrom { get; set; }
        public double ExperienceTo { get; set; }
    }
}
