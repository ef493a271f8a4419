/*
 * Holds a single numeric target value for an XBlast goal.
 */
namespace Slots.Common.API.Model.XBlast.Messaging
{
    public class UserGoal
    {
        public double Target { get; set; }
    }
}
