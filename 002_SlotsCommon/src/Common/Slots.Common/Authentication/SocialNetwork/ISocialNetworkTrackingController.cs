/*
 * Asks for tracking approval after a user action, optionally proposing that the user enable it
 * manually, and returns whether it was approved.
 */
using System.Threading.Tasks;

namespace Slots.Common.Authentication.SocialNetwork
{
    public interface ISocialNetworkTrackingController
    {
        Task<bool> TryGetTrackingApproveByUserAction(string triggerType, bool shouldProposeToEnableManually);
    }
}
