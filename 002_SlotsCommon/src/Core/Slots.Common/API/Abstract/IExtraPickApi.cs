/*
 * Declares one asynchronous call reading the extra-pick balance for a named game.
 */
using System.Threading.Tasks;

namespace Slots.Common.API.Abstract
{
    using Slots.Common.API.Model.ExtraPick;

    public interface IExtraPickApi
    {
        Task<ExtraPickBalanceResponse> GetBalanceAsync(string game);
    }
}
