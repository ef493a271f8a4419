/*
 * Extends AuthenticatedRequest with boostDurationIds, held as one public string field.
 */
namespace Slots.Common.API.Model.BoostMode
{
    public class BoostDurationRequest : AuthenticatedRequest
    {
#pragma warning disable 169
        public string boostDurationIds;
#pragma warning restore 169
    }
}
