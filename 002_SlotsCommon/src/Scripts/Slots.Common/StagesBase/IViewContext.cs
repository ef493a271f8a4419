/*
 * Operations for showing content from a screen in five variants: modal, modal snapshot, plain
 * popup, modal screen and forced. Each takes an IContentViewWithResult<T> and completes with its T
 * result. An optional builder customises how the node is shown; null means none was supplied.
 */
namespace Slots.Common.StagesBase
{
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Represents the current screen's behaviors.
    /// </summary>
    public interface IViewContext
    {
        Task<T> ShowModalPopupV3Async<T>(
            IContentViewWithResult<T> popup,
            CancellationToken cancellationToken,
            INodeShowingProcessorsBuilder builder = null);

        /// <summary>
        /// The only variant whose cancellation token has a default, so it can be called with just
        /// the popup.
        /// </summary>
        Task<T> ShowModalSnapshotPopupV3Async<T>(
            IContentViewWithResult<T> popup,
            CancellationToken cancellationToken = default,
            INodeShowingProcessorsBuilder builder = null);

        Task<T> ShowPopupV3Async<T>(
            IContentViewWithResult<T> popup,
            CancellationToken cancellationToken,
            INodeShowingProcessorsBuilder builder = null);

        Task<T> ShowModalScreenV3Async<T>(
            IContentViewWithResult<T> popup,
            CancellationToken cancellationToken,
            INodeShowingProcessorsBuilder builder = null);

        Task<T> ShowForcedV3Async<T>(
            IContentViewWithResult<T> popup,
            CancellationToken cancellationToken,
            INodeShowingProcessorsBuilder builder = null);
    }
}
