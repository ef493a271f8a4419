/*
 * Declares one asynchronous call returning a single available challenge.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Challenges;

namespace Slots.Common.API.Abstract
{
    public interface ICustomChallengeApi
    {
        Task<Challenge> GetAvailableChallengesAsync();
    }
}
