/*
 * Runs actions on a frame pulse and exposes each one's completion as a task. Only the most
 * recently started activator is tracked, so Started, Pause, End and Dispose act on that one alone.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.Utils {
	public class ActionLauncher : IDisposable {
		private readonly IFramePulse _framePulse;
		private readonly CancellationTokenSource _cancellationTokenSource;
		private ActionActivator _actionActivator;

		public bool Started => _actionActivator != null && _actionActivator.Started;

		public ActionLauncher(IFramePulse framePulse, CancellationTokenSource cancellationTokenSource = null) {

			_framePulse = framePulse;
			_cancellationTokenSource = cancellationTokenSource;
		}

		public bool Pause {
			get => _actionActivator != null && _actionActivator.Pause;
			set {
				if (_actionActivator != null) {
					_actionActivator.Pause = value;
				}
			}
		}

		public Task StartActionsAsync(IList<AbstractIntervalAction> actions) {
			// The cast requires the list to also implement IReadOnlyList, as arrays and List<T>
			// do.
			return StartActionAsync(new SequenceInterval((IReadOnlyList<AbstractIntervalAction>) actions));
		}

		public Task StartActionAsync(AbstractAction action) {
			var taskSource = new TaskCompletionSource<object>();

			var activator = new ActionActivator(_framePulse, action);
			_actionActivator = activator;
			Action done = null;
			done = () => {
				activator.Stop();
				// Clears the field only if no newer action has replaced this one in the meantime.
				if (_actionActivator == activator) {
					_actionActivator = null;
				}
				action.Done -= done;
				// TrySetResult does not throw if the task is already completed.
				taskSource.TrySetResult(null);
			};
			action.Done += done;

			// When cancellation was already requested, the action is never started and an
			// already-completed task is returned.
			if (_cancellationTokenSource != null && _cancellationTokenSource.IsCancellationRequested) {
				return Task.CompletedTask;
			}

			_actionActivator.Start();

			return taskSource.Task;
		}

		public void End() {
			_actionActivator?.End();
		}

		public void Dispose() {
			_actionActivator?.Stop();
		}
	}
}
