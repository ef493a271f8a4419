using System.Threading.Tasks;
using Slots.Common.API.Model.Referrals;

namespace Slots.Common.API.Abstract
{
    public interface IReferralsApi
    {
        /// <summary>
        /// Returns referrals state for current user.
        /// If current user is referrer, than only some referee-specific data will be present in response, otherwise it will be empty
        /// </summary>
        Task<InfoResponse> GetInfoAsync();

        /// <summary>
        /// If current user is a fraudulent referer, this request returns object with valid=false field. 
        /// If current user is not a referee also :)
        /// </summary>
        Task<EvidenceResponse> GetEvidenceAsync();

        /// <summary>
        /// Call when you want to collect referrals reward
        /// Referee does not call this function, it is only for refrrer. Code is stored in same spot
        /// </summary>
        Task CollectAsync();

        /// <summary>
        /// Confirm received referral code
        /// Referrer does not call this function, it is only for refree. Code is stored in same spot
        /// </summary>
        Task ConfirmAsync();
    }
}
