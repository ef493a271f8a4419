/*
 * One asynchronous operation with no arguments, no result and no cancellation token.
 */
using System.Threading.Tasks;

namespace TelmeRia.Shared.Maas.Services
{
    public interface IMaasPersonalJackpotRestoreBonusService
    {
        Task RestoreBonusesAsync();
    }
}
