/*
 * Scene-node helpers for finding a node's center in world space and for looking up a named
 * animation on a control node.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using System;

namespace Slots.Common.Utils {
	public static class AbstractNodeExtensions {
		public static Vector2D GetNodeCenter(this AbstractNode node) {
			// Bounds are recalculated first so that the half width and height read next are
			// current.
			node.CalculateBounds(BoundsCalculateOption.LocalToWorld);
			return node.CalculateLocalToWorld(new Vector2D(
				node.BoundingRect.Width * 0.5f,
				node.BoundingRect.Height * 0.5f
			));
		}

		[Obsolete("Use Monosyne.Ext GetAnimation extension method, because current one do not guarantee safety of using AbstractNode")]
		public static AbstractIntervalAction GetAnimation(this AbstractNode icon, string animation) {
			AbstractIntervalAction animIcon = new EmptyIntervalAction(0.0f);
			ControlNode cIcon = icon as ControlNode;
			if (cIcon != null && cIcon.Actions.TryGetValue(animation, out var action)) {
				if (action is AbstractIntervalAction aniAction) {
					animIcon = aniAction;
				}
			}
			// Never null: a missing action, or one that is not an interval action, yields a
			// zero-length empty action.
			return animIcon;
		}
	}
}
