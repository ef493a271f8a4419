/*
 * Pairs a statistic's field name with a nullable float value.
 */
namespace Slots.Common.API.Model.UserProfile
{
    public class UserProfileStatistic
    {
        public float? Value { get; set; }
        public string FieldName { get; set; }
    }
}
