using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.ExternalBonusGame
{
    /// <summary>The external bonus game is always recovered (VellaTix's strategy, as its name says).</summary>
    public class ForceRecoveryExternalBonusRecoveryStrategy : IExternalBonusRecoveryStrategy
    {
        public Task<bool> IsNeedRecoveryAsync(CancellationToken token) => Task.FromResult(true);
    }
}
