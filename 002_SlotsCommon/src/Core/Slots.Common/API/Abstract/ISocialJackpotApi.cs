/*
 * Declares one asynchronous call that reads the social jackpots.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.SocialJackpot.Response;

namespace Slots.Common.API.Abstract
{
    public interface ISocialJackpotApi
    {
        Task<SocialJackpotResponse> GetJackpotsAsync();
    }
}
