/*
 * Answers asynchronously, as a bool, whether recovery is needed, and takes a CancellationToken.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.ExternalBonusGame
{
    public interface IExternalBonusRecoveryStrategy
    {
        Task<bool> IsNeedRecoveryAsync(CancellationToken token);
    }
}
