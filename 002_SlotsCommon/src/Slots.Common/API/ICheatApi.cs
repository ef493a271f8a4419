/*
 * Async contract with one parameterless call that sends a daily bonus cheat.
 */
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public interface ICheatApi
    {
        Task SendDailyBonusCheatAsync();
    }
}
