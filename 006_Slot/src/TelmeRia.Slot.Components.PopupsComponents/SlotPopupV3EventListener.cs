/*
 * Shows a popup handed over in an event on the current stage's screen and reports the outcome
 * through the event's completion source. The popup's result type is known only at run time, so
 * Handle finds the IContentViewWithResult<T> the popup implements and calls the generic ShowAsync
 * through reflection. Every outcome is followed by a PopupIsClosed message.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common;
using Slots.Common.StagesBase;
using TelmeRia.Shared.Slot.Events;

namespace TelmeRia.Slot.Components.PopupsComponents
{
    /// <summary>
    /// Shows the popups that the machines hand over by SlotEvents.ShowPopupV3Event (SlotPopupController.ShowAsyncV3) over
    /// the current stage, as SlotStagePopupController shows its own; the event's completion is set when the popup closes.
    /// </summary>
    public class SlotPopupV3EventListener : IListener<SlotEvents.ShowPopupV3Event>
    {
        /// <summary>
        /// Open generic handle to ShowAsync, looked up once. NonPublic and Static match the private
        /// static method.
        /// </summary>
        private static readonly MethodInfo ShowMethod =
            typeof(SlotPopupV3EventListener).GetMethod(nameof(ShowAsync), BindingFlags.Static | BindingFlags.NonPublic);

        private readonly IEventAggregator _eventAggregator;
        private readonly IStageHolder _stageHolder;

        public SlotPopupV3EventListener(IEventAggregator eventAggregator, IStageHolder stageHolder)
        {
            _eventAggregator = eventAggregator;
            _stageHolder = stageHolder;
            _eventAggregator.AddListener(this);
        }

        public async void Handle(SlotEvents.ShowPopupV3Event message)
        {
            try
            {
                // First throws when the popup implements no IContentViewWithResult<>. That
                // exception lands in the general catch and faults the completion.
                var view = message.Popup.GetType().GetInterfaces()
                    .First(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IContentViewWithResult<>));
                var stage = _stageHolder.CurrentStage;
                // Closing ShowAsync over T lets the cast inside it succeed. The Task<T> is awaited
                // only as Task, so the popup's result value is dropped and the completion gets
                // true.
                await (Task)ShowMethod.MakeGenericMethod(view.GetGenericArguments()[0])
                    .Invoke(null, new object[] { stage.Screen, message.Popup, stage.StageCancellationToken });
                message.Completion.TrySetResult(true);
            }
            catch (OperationCanceledException)
            {
                message.Completion.TrySetCanceled();
            }
            catch (Exception e)
            {
                message.Completion.TrySetException(e);
            }
            finally
            {
                // Runs after the completion is set, whether the popup closed, was cancelled
                // through the stage token or failed.
                _eventAggregator.SendMessage(new SlotEvents.PopupIsClosed());
            }
        }

        private static Task<T> ShowAsync<T>(IViewContext screen, object popup, CancellationToken token)
        {
            return screen.ShowPopupV3Async((IContentViewWithResult<T>)popup, token);
        }
    }
}
