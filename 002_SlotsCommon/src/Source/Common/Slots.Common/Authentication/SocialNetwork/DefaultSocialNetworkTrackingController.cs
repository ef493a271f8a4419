/*
 * Default tracking controller that approves at once: it returns a completed true task and ignores
 * the trigger type and the manual-enable flag.
 */
using System.Threading.Tasks;

namespace Slots.Common.Authentication.SocialNetwork
{
    public class DefaultSocialNetworkTrackingController : ISocialNetworkTrackingController
    {
        public Task<bool> TryGetTrackingApproveByUserAction(string triggerType, bool shouldProposeToEnableManually)
        {
            return Task.FromResult(true);
        }
    }
}
