/*
 * Runs node actions on the game's frame pulse, either fire-and-forget or as an awaitable task.
 * Each run builds its own ActionActivator, starts it, and stops it once the action raises Done.
 * The digit-label helpers return null or an empty action rather than throwing.
 */
using System;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace Slots.Common.Utils {
	[Obsolete("You should use ActionHelpers from monosyne!")]
	public static class ActionHelpers {
		/// <summary>
		/// Components that are not an AbstractNode are silently ignored.
		/// </summary>
		public static void AnimateDigitValue(this GameComponent obj, long to, float duration) {
			if (obj is AbstractNode) {
				StartAction(obj, ((AbstractNode)obj).GetAnimateTextLabelDigitAction(to, duration));
				return;
			}
		}

		public static AbstractIntervalAction GetAnimateTextLabelDigitAction(this GameComponent obj, long to, float duration, bool addToCurrent = false, string template = null) {
			var n = obj as AbstractNode;
			if (n != null) {
				// The float duration is truncated, so 1.9 becomes 1.
				return n.GetAnimateTextLabelDigitAction(to, (int) duration, template);
			}
			return null;
		}

		public static AbstractIntervalAction GetAnimateTextLabelDigitAction(this AbstractNode obj, long to, int duration, string template = null) {
			try {
				return new Monosyne.Ext.Actions.AnimateTextLabelLongValueAction(
					obj.FindByType<TextRendererNode>(), to, duration, template);
			} catch (Exception e) {
				// Any failure while finding the text renderer or building the action becomes a
				// zero-length empty action, so callers still get something to run.
				Monosyne.Dev.Log.Error("GetAnimateTextLabelDigitAction error", e);
				return new EmptyIntervalAction(0f);
			}
		}

		public static Task MoveAsync(this AbstractNode obj, Vector2D destination, int duration = 0) {
			// Linear interpolation: at t = 0.5 the node sits halfway between its start and the
			// destination.
			var action = new Monosyne.Ext.Actions.Move.MoveToPosition(obj, destination, duration)
				.WithInterpolateFunction((a, b, t) => a + ((b - a) * t));
			return obj.StartActionAsync(action);
		}

		private static void StartAction(this GameComponent obj, AbstractAction abstractAction) {
			var aa = new ActionActivator(obj.Game.FramePulse, abstractAction);

			// Declared first so the lambda can refer to itself and unsubscribe after the first
			// Done.
			Action aaDoneCallback = null;
			aaDoneCallback = () => {
				aa.Stop();
				abstractAction.Done -= aaDoneCallback;
			};
			abstractAction.Done += aaDoneCallback;

			aa.Start();
		}

		private static async Task StartActionAsync(this GameComponent obj, AbstractAction abstractAction) {
			var aa = new ActionActivator(obj.Game.FramePulse, abstractAction);
			aa.Start();

			// The default token means this wait cannot be cancelled and ends only when Done fires.
			await TaskHelpers.FromEvent(
				(Action s) => abstractAction.Done += s,
				(Action s) => abstractAction.Done -= s,
				default(CancellationToken));

			aa.Stop();
		}
	}
}
