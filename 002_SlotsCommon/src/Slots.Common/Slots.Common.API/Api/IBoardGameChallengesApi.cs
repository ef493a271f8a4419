/*
 * Declares one asynchronous call returning the available board game challenges as a single
 * Challenge.
 */
using Slots.Common.API.Model.Challenges;
using System.Threading.Tasks;
namespace Slots.Common.API
{
    public interface IBoardGameChallengesApi
    {
        Task<Challenge> GetAvailableChallengesAsync();
    }
}
