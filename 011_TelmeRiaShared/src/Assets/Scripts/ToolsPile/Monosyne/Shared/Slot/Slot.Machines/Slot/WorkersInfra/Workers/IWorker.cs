using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.WorkersInfra.Workers
{
    /// <summary>
    /// The main goal of this interface is to process work.
    /// </summary>
    public interface IWorker
    {
        /// <summary>
        /// The main goal of this method is to process work.
        /// </summary>
        /// <param name="token"> The cancellation token for background process. </param>
        Task DoWorkAsync(CancellationToken token);
    }
}
