/*
 * Runs bonus processing as a Task, taking a CancellationToken from the caller.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.ExternalBonusGame
{
    public interface IExternalBonusGameMachineLaunchController
    {
        Task ProcessBonusAsync(CancellationToken token);
    }
}
