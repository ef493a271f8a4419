/*
 * Builds the contest settings request as a bare ApiRequest with no fields.
 */
namespace Slots.Common.Network.ApiRequests
{
    partial class RequestFactory
    {
        public ApiRequest GetContestSettings()
        {
            return new ApiRequest();
        }
    }
}
