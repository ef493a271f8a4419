using System.Threading.Tasks;

namespace Slots.Common.API.Abstract
{
    public interface IConsentManagementApi
    {
        /// <summary>
        /// Req for whether current user has to approve user terms changes or not
        /// </summary>
        Task<bool> GetConsentRequired();
    }
}
