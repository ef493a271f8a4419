/*
 * Opens a popup through a controller type and returns that controller's typed result
 * asynchronously.
 */
using System.Threading;
using System.Threading.Tasks;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.Controllers;

namespace TelmeRia.Shared.Popups
{
    public interface IMachineOpenPopupManager
    {
        /// <summary>
        /// C# cannot infer TController or TResult from the arguments, so callers must state all
        /// three type arguments, and TController must derive from
        /// ControllerWithResultBase&lt;TResult&gt;. The defaults are CancelOthers combined with
        /// SkipIfSimilarRequest as flags, a unique request, a Machine source, and a non-instant
        /// open.
        /// </summary>
        Task<TResult> OpenPopupAsync<TController, TParameters, TResult>(
            TParameters parameters, CancellationToken token,
            BlockingActionCommandType commandType = BlockingActionCommandType.CancelOthers |
                                                    BlockingActionCommandType.SkipIfSimilarRequest,
            bool isUnique = true, BlockingActionSource source = BlockingActionSource.Machine, bool isInstant = false)
            where TController : ControllerWithResultBase<TResult>;
    }
}
