/*
 * Pairs a field name with its validation message.
 */
namespace Slots.Common.API.Model.UserProfile
{
    public class UpdateUserProfileError
    {
        public string Field { get; set; }
        public string ValidationMessage { get; set; }
    }
}
