/*
 * Runs a controller-based popup as a blocking action and returns a task for the controller's
 * result. OpenPopupAsync wraps the build, start and wait steps in a BlockingActionCommandBuilder.
 * It then either executes that action at once or adds it to the shared BlockingActionQueue, so the
 * returned task completes only after the action has actually run. A TaskCompletionSource links the
 * caller to the deferred action: the action fills it with the controller's result, with
 * default(TResult) on cancellation, or with the exception.
 */
using ZALVETIA.Common.UserInterface.Overlay;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.Controllers;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Popups
{
    public class MachineOpenPopupManager : IMachineOpenPopupManager
    {
        private readonly ILoadingOverlayController _overlayManager;
        private readonly IControllerFactory _controllerFactory;

        public MachineOpenPopupManager(ILoadingOverlayController overlayManager,
                                       IControllerFactory controllerFactory)
        {
            _overlayManager = overlayManager;
            _controllerFactory = controllerFactory;
        }

        public Task<TResult> OpenPopupAsync<TController, TParameters, TResult>(
            TParameters parameters,
            CancellationToken token,
            BlockingActionCommandType commandType = BlockingActionCommandType.OnlineSlotAndPaytableEvents,
            bool isUnique = true,
            BlockingActionSource source = BlockingActionSource.System,
            bool isInstant = false)
            where TController: ControllerWithResultBase<TResult>
        {
            // tcs is the only link between the caller and the deferred action, and nothing
            // completes it until the action body runs.
            var tcs = new TaskCompletionSource<TResult>();
            var builder = new BlockingActionCommandBuilder(async () =>
            {
                // The invisible global overlay stays up from the start of the controller build
                // until its result arrives. The using block removes it on every exit path,
                // including exceptions.
                using (_overlayManager.ShowGlobalOverlay(null, OverlaySettings.InvisibleOverlay))
                {
                    TController controller = null;
                    try
                    {
                        controller = await _controllerFactory.CreateEx<TController, TParameters>(parameters, null).BuildAsync();
                        // The token is checked only once, after the build. If it was cancelled by
                        // then, the controller is never started, the caller gets default(TResult),
                        // and finally still disposes the controller.
                        if (token.IsCancellationRequested)
                        {
                            tcs.SetResult(default(TResult));
                            return;
                        }

                        controller.Start();
                        tcs.SetResult(await controller.Result);
                        return;
                    }
                    catch (OperationCanceledException)
                    {
                        // Cancellation gives the caller a default result rather than a faulted
                        // task, but the exception is rethrown so the action itself still ends as
                        // cancelled.
                        tcs.TrySetResult(default(TResult));
                        throw;
                    }
                    catch (Exception exception)
                    {
                        tcs.TrySetException(exception);
                        throw;
                    }
                    finally
                    {
                        // Disposal happens only after the result has been awaited, so a started
                        // controller lives until it completes. controller is null here only if the
                        // build threw.
                        controller?.Dispose();
                    }
                }
            },
            commandType,
            source);

            if (!isUnique)
            {
                builder = builder.AsNotUnique();
            }

            // an instant popup opens at once, out of the blocking action queue
            if (isInstant)
                builder.Build().Execute();
            else
                BlockingActionQueue.Instance.AddAction(builder.Build());
            return tcs.Task;
        }
    }
}
