/*
 * Declares one parameterless claim call returning special quest data.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Challenges2;

namespace Slots.Common.API.Abstract
{
    public interface ISpecialQuestApi
    {
        Task<Challenges2SpecialDataResponse> ClaimAsync();
    }
}
